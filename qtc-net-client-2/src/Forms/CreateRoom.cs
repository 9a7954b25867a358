/*
 * Dialog that asks the server to create a room with the typed name, closing with OK on success and
 * staying open with an error box otherwise.
 */
using QtCNETAPI.Services.ApiService;

namespace qtc_net_client_2.Forms
{
    public partial class CreateRoom : Form
    {
        private IApiService _apiService;

        public CreateRoom(IApiService apiService)
        {
            _apiService = apiService;
            InitializeComponent();
        }

        private async void btnCreate_Click(object sender, EventArgs e)
        {
            // An empty name sends nothing.
            if (!string.IsNullOrEmpty(tbRoomName.Text))
            {
                // Disabled while the request is pending so another click cannot send a second
                // create; it is re-enabled only on failure.
                btnCreate.Enabled = false;
                var response = await _apiService.CreateRoomAsync(tbRoomName.Text);
                if (response.Success)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                btnCreate.Enabled = true;
                MessageBox.Show(response.Message, "Uh Oh.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
