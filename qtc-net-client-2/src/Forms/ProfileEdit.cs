/*
 * Fills the form from the current user on Load, and on Save sends the username, bio and birth date
 * back with the user's id and active cosmetic. Success closes the dialog, while failure re-enables
 * Save and shows the server's message.
 */
using QtCNETAPI.Dtos.User;
using QtCNETAPI.Services.ApiService;

namespace qtc_net_client_2.Forms
{
    /// <summary>
    /// Edits the signed-in user's username, bio and birth date; closes with DialogResult.Yes after
    /// a save.
    /// </summary>
    public partial class ProfileEdit : Form
    {
        private IApiService _apiService;

        public ProfileEdit(IApiService apiService)
        {
            _apiService = apiService;
            InitializeComponent();
        }

        private void ProfileEdit_Load(object sender, EventArgs e)
        {
            tbUsername.Text = _apiService.CurrentUser.Username;
            rtxtBio.Text = _apiService.CurrentUser.Bio;
            // DateTimePicker throws when Value is set below MinDate, so an unset birth date, such
            // as a default DateTime, leaves the picker at its own value.
            if (_apiService.CurrentUser.DateOfBirth >= dtpDateOfBirth.MinDate)
                dtpDateOfBirth.Value = _apiService.CurrentUser.DateOfBirth;
        }

        private async void btnSave_Click(object sender, EventArgs e)
        {
            // An empty username sends nothing.
            if (!string.IsNullOrEmpty(tbUsername.Text))
            {
                btnSave.Enabled = false;
                // Value.Date drops the time of day, and the cosmetic id is copied from CurrentUser
                // so a save keeps it unchanged.
                var response = await _apiService.UpdateUserInformationAsync(new UserUpdateInformationDto
                {
                    Id = _apiService.CurrentUser.Id,
                    Username = tbUsername.Text,
                    Bio = rtxtBio.Text,
                    DateOfBirth = dtpDateOfBirth.Value.Date,
                    ProfileCosmeticId = _apiService.CurrentUser.ActiveProfileCosmetic
                });

                if (response.Success)
                {
                    DialogResult = DialogResult.Yes;
                    Close();
                    return;
                }

                btnSave.Enabled = true;
                MessageBox.Show(response.Message, "Uh Oh.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
