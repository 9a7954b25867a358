/*
 * Keeps a conversation with one user as a list of display lines: the optional first received
 * message and each sent message are added to Messages, and the change handler copies new lines
 * into the list box. Sending goes through the gateway service, while the API service is only
 * stored.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using QtCNETAPI.Dtos.User;
using QtCNETAPI.Models;
using QtCNETAPI.Services.ApiService;
using QtCNETAPI.Services.GatewayService;
using Message = QtCNETAPI.Models.Message;

namespace qtc_net_client_2.Forms
{
    /// <summary>
    /// A direct conversation with one user. Every line added to Messages is shown, also when it is
    /// added off the UI thread.
    /// </summary>
    public partial class DirectMessage : Form
    {
        private IGatewayService _gatewayService;
        private IApiService _apiService;
        private Message? _firstMessage;

        public UserInformationDto User { get; }
        public ObservableCollection<string> Messages { get; } = new();

        public DirectMessage(IGatewayService gatewayService, IApiService apiService, UserInformationDto user, Message? firstMessage)
        {
            _gatewayService = gatewayService;
            _apiService = apiService;
            User = user;
            _firstMessage = firstMessage;
            Messages.CollectionChanged += Messages_CollectionChanged;
            InitializeComponent();
        }

        private void DirectMessage_Load(object sender, EventArgs e)
        {
            Text = $"QtC.NET Client - Direct Message - {User.Username}";
            lblUsername.Text = User.Username;
            if (_firstMessage != null)
                Messages.Add($"{User.Username}: {_firstMessage.Content}");
        }

        private void Messages_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // Load runs after the handle exists, so the first message added there passes this
            // check; nothing is drawn on a disposed form.
            if (e.NewItems == null || !IsHandleCreated || IsDisposed)
                return;

            // Invoke runs the update on the UI thread and waits for it, so the list box is only
            // touched there.
            Invoke(new Action(() =>
            {
                foreach (string line in e.NewItems)
                    lbMessages.Items.Add(line);
                // Scrolls so the newest line is in view.
                lbMessages.TopIndex = lbMessages.Items.Count - 1;
            }));
        }

        private async void btnSend_Click(object sender, EventArgs e)
        {
            // An empty box sends nothing.
            if (!string.IsNullOrWhiteSpace(tbMessage.Text))
            {
                string text = tbMessage.Text;
                // The text is kept in a local before the await, and the "me:" line is added only
                // after the send returns.
                await _gatewayService.SendDirectMessageAsync(User, new Message { Content = text });
                tbMessage.Text = string.Empty;
                Messages.Add($"me: {text}");
            }
        }
    }
}
