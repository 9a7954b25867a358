/*
 * Shows a registration dialog. When the username, email, password and confirmation are all filled
 * in and the two passwords match, it sends them with the picked birth date to the API service
 * passed to the constructor. It closes after a success, and otherwise shows the server's message
 * so the user can try again.
 */
using QtCNETAPI.Dtos.User;
using QtCNETAPI.Services.ApiService;

namespace qtc_net_client_2.Forms
{
    public partial class Register : Form
    {
        private IApiService _apiService;

        public Register(IApiService apiService)
        {
            _apiService = apiService;
            InitializeComponent();
        }

        private async void btnRegister_Click(object sender, EventArgs e)
        {
            // If any field is empty, nothing happens and no message is shown.
            if (!string.IsNullOrEmpty(tbUsername.Text) && !string.IsNullOrEmpty(tbEmail.Text) && !string.IsNullOrEmpty(tbPassword.Text) && !string.IsNullOrEmpty(tbConfirmPassword.Text))
            {
                if (tbPassword.Text != tbConfirmPassword.Text)
                {
                    MessageBox.Show("The passwords do not match.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The button stays disabled while the request runs, so a second click cannot send
                // a duplicate registration. It is turned back on only after a failure.
                btnRegister.Enabled = false;
                // Date drops the time of day the picker carries, so only the calendar date is
                // sent.
                var response = await _apiService.RegisterAsync(new UserDto
                {
                    Username = tbUsername.Text,
                    Email = tbEmail.Text,
                    Password = tbPassword.Text,
                    DateOfBirth = dtpDateOfBirth.Value.Date
                });

                if (response.Success)
                {
                    MessageBox.Show("Registered! Check Your Email For A Verification Link Before You Sign In.", "Success!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                    return;
                }

                btnRegister.Enabled = true;
                MessageBox.Show(response.Message, "Register Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
