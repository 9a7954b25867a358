using QtCNETAPI.Events;
using QtCNETAPI.Services.ApiService;
using QtCNETAPI.Services.GatewayService;
using qtc_net_client_2.Services;

namespace qtc_net_client_2.Forms
{
    public partial class Chat : Form
    {
        #region Properties

        private IGatewayService _gatewayService;
        private IApiService _apiService;
        private AudioService AudioService = new AudioService();

        #endregion

        #region Constructor

        public Chat(IGatewayService gatewayService, IApiService apiService)
        {
            _gatewayService = gatewayService;
            _apiService = apiService;

            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// If there is neither a room nor the lobby, the designer's default title and "Room" label
        /// stay.
        /// </summary>
        private void frmChat_Load(object sender, EventArgs e)
        {
            // Add incoming message event
            _gatewayService.OnRoomMessageReceived += _gatewayService_OnServerMessageReceived;

            // Set the text to the current channel name
            if (_gatewayService.CurrentRoom != null)
            {
                this.Text = "QtC.NET Client - Chat Room - " + _gatewayService.CurrentRoom.Name;
                lblRoomName.Text = _gatewayService.CurrentRoom.Name;
            }
            else if (_gatewayService.InLobby)
            {
                this.Text = "QtC.NET Client - Chat Room - Lobby";
                lblRoomName.Text = "Lobby";
            }
        }

        /// <summary>
        /// The handler is removed before leaving so no message is appended during close. Being
        /// async void, the form closes without waiting for LeaveRoomAsync.
        /// </summary>
        private async void frmChat_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Remove the event handler
            _gatewayService.OnRoomMessageReceived -= _gatewayService_OnServerMessageReceived;

            // Notify the server that the player is leaving the room
            if (_gatewayService.CurrentRoom != null || _gatewayService.InLobby)
            {
                await _gatewayService.LeaveRoomAsync();
            }
        }

        /// <summary>
        /// Whitespace-only input is neither sent nor cleared. Clearing and the sound follow a
        /// completed post, so a failed post keeps the typed text.
        /// </summary>
        private async void btnSend_Click(object sender, EventArgs e)
        {
            // Post the message if it is not empty
            if (!string.IsNullOrWhiteSpace(rtxtChatbox.Text))
            {
                // Create a new message
                QtCNETAPI.Models.Message message = new QtCNETAPI.Models.Message
                {
                    Content = rtxtChatbox.Text
                };

                // Post the message
                await _gatewayService.PostMessageAsync(message);

                // Clear the chatbox
                rtxtChatbox.Clear();

                // Play the send sound effect
                AudioService.PlaySoundEffect("sndSendClick");
            }
        }

        private void rtxtChatbox_KeyDown(object sender, KeyEventArgs e)
        {
            // Press enter to send message
            if (e.KeyCode == Keys.Enter)
            {
                btnSend_Click(sender, e);
            }
        }

        private void _gatewayService_OnServerMessageReceived(object sender, EventArgs e)
        {
            // Assumes every room-message event carries ServerMessageEventArgs; any other EventArgs
            // type throws InvalidCastException here.
            ServerMessageEventArgs args = (ServerMessageEventArgs)e;

            // Add the message to the chat
            AddMessage(args.Message);

            // Play the message received sound
            // Do not play if the message is from the current user
            if (args.Message.Split(':')[0] != _apiService.CurrentUser.Username)
            {
                AudioService.PlaySoundEffect("sndMessage");
            }
        }

        #endregion

        #region Methods

        private void AddMessage(string message)
        {
            // The gateway event can arrive off the UI thread; Invoke runs the append on the UI
            // thread and blocks the caller until it finishes.
            if (InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    // Add the message to the chat
                    rtxtChat.AppendText(message + Environment.NewLine);
                }));
            }
            else
            {
                // Add the message to the chat
                rtxtChat.AppendText(message + Environment.NewLine);
            }
        }

        #endregion
    }
}
