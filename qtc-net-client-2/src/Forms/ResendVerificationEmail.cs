/*
 * Asks the API service passed to the constructor to resend the verification email for the typed
 * address, closes after a success, and otherwise shows the returned message.
 */
using QtCNETAPI.Services.ApiService;

namespace qtc_net_client_2.Forms
{
    public partial class ResendVerificationEmail : Form
    {
        private IApiService _apiService;

        public ResendVerificationEmail(IApiService apiService)
        {
            _apiService = apiService;
            InitializeComponent();
        }

        private async void btnSend_Click(object sender, EventArgs e)
        {
            // An empty field sends nothing.
            if (!string.IsNullOrEmpty(tbEmail.Text))
            {
                // Disabled during the request so repeated clicks cannot send several emails; a
                // failure turns it back on for another try.
                btnSend.Enabled = false;
                var response = await _apiService.ResendVerificationEmail(tbEmail.Text);
                if (response.Success)
                {
                    MessageBox.Show("Sent! Check Your Email For A New Verification Link.\nIf You Do Not Receive An Email, Check Your Spam.", "Success!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                    return;
                }

                btnSend.Enabled = true;
                MessageBox.Show(response.Message, "Uh Oh.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
