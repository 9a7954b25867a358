using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using qtc_net_client_2.ClientModel;
using QtCNETAPI.Dtos.User;
using QtCNETAPI.Models;
using QtCNETAPI.Services.ApiService;
using QtCNETAPI.Services.GatewayService;

namespace qtc_net_client_2.Forms
{
    public partial class Profile : Form
    {
        /// <summary>
        /// Cleared to null in Profile_FormClosed; every handler dereferences it, so none may run
        /// after the form closes.
        /// </summary>
        private UserInformationDto _userInformationDto;

        private IApiService _apiService;
        private IGatewayService _gatewayService;

        //Where PFP and Contacts Lists from MainChat will be stored
        private ServiceResponse<byte[]> pfpRes;
        private byte[] cosmeticRes;
        private List<Contact> contactsList;

        private Services.ImageFactory _imgFactory = new Services.ImageFactory();

        /// <summary>
        /// pfp may be null or unsuccessful and contacts may be null; both fall back to defaults in
        /// load. cosmetic is optional and null means no cosmetic overlay.
        /// </summary>
        public Profile(UserInformationDto userInfo, ServiceResponse<byte[]> pfp, List<Contact> contacts, IApiService apiService, IGatewayService gatewayService, byte[]? cosmetic = null)
        {
            _userInformationDto = userInfo;
            _apiService = apiService;
            _gatewayService = gatewayService;

            pfpRes = pfp;
            cosmeticRes = cosmetic;
            contactsList = contacts;

            InitializeComponent();
        }

        /// <summary>
        /// Sets up the contact buttons from this viewer's side of the contact record. Buttons start
        /// hidden in the designer, so a state with no switch case leaves them hidden.
        /// </summary>
        private async void frmProfile_Load(object sender, EventArgs e)
        {
            //Setting UI elements for UserInformationDto
            lblUsername.Text = _userInformationDto.Username;
            // N0 adds group separators and drops decimals, so 1234567 shows as "1,234,567" under
            // an en-US culture.
            lblCurrencyAmount.Text = _userInformationDto.CurrencyAmount.ToString("N0");
            rtxtBio.Text = _userInformationDto.Bio;

            Bitmap? userPfp = null;

            //Handling Creating Bitmap from PFP and Setting to ProfilePNG if found
            if (pfpRes != null && pfpRes.Success && pfpRes.Data != null)
            {
                // GDI+ may need the source stream for the bitmap's whole life, so it is left open
                // for the composite built below.
                MemoryStream ms = new MemoryStream(pfpRes.Data);
                userPfp = new Bitmap(ms);
            }

            //Converting status value to readible UserStatus
            UserStatus userStatus = (UserStatus)_userInformationDto.Status;

            //Set status icon for the profile picture
            Bitmap statusIcon = Properties.Resources.OnlineIcon;

            // An unknown status value keeps the Online icon set just above.
            switch (userStatus)
            {
                case UserStatus.Online:
                    statusIcon = Properties.Resources.OnlineIcon;
                    break;

                case UserStatus.Away:
                    statusIcon = Properties.Resources.AwayIcon;
                    break;

                case UserStatus.DoNotDisturb:
                    statusIcon = Properties.Resources.DNDIcon;
                    break;

                case UserStatus.Offline:
                    statusIcon = Properties.Resources.OfflineIcon;
                    break;
            }

            // Always set, but the label stays hidden unless an accepted contact is offline.
            lblLastOnline.Text = FormatLastLogin(_userInformationDto.LastLogin);

            Bitmap? cosmetic = null;

            if (cosmeticRes != null)
            {
                MemoryStream ms = new MemoryStream(cosmeticRes);
                cosmetic = new Bitmap(ms);
            }

            // The factory's result must not depend on the three inputs, because all three are
            // disposed next.
            pbUserPfp.Image = _imgFactory.CreateProfileImage(statusIcon, userPfp, cosmetic);

            // Only safe if each Properties.Resources access returns a fresh Bitmap; otherwise this
            // disposes a shared image.
            statusIcon.Dispose();
            userPfp?.Dispose();
            cosmetic?.Dispose();

            //If client has clicked profile of themselves, hide add contact and messaging buttons
            if (_userInformationDto.Id == _apiService.CurrentUser.Id)
            {
                btnAddContact.Visible = false;
                btnMessage.Visible = false;
                // A viewer's own profile gets no contact actions, so the contact list is never
                // read.
                return;
            }

            btnAddContact.Visible = true;

            //If ContactList has been passed
            if (contactsList != null)
            {
                //Pull the contact object containing the mutual profile user
                var contactUser = contactsList.FirstOrDefault(contact => contact.UserId == _userInformationDto.Id || contact.OwnerId == _userInformationDto.Id);

                //Checking for valid contact object
                if (contactUser != null)
                {
                    //If current user is the owner of the contact object, check owner status
                    if (contactUser.OwnerId == _apiService.CurrentUser.Id)
                    {
                        // Only REQUESTED and ACCEPTED are handled for the owner; other statuses
                        // leave the add button visible with no click handler.
                        switch (contactUser.OwnerStatus)
                        {
                            //If current user has SENT a friend request to contact, display request sent
                            case Contact.ContactStatus.Requested:
                                btnAddContact.Enabled = false;

                                //Using MemoryStream and Image.FromStream to load image and not keep file lock on application .exe
                                // The image needs its stream for its whole life, so the stream
                                // stays open.
                                btnAddContact.Image = Image.FromStream(new MemoryStream(Properties.Resources.RequestSentIcon));

                                btnCancelRequest.Visible = true;
                                break;


                            //If contact user is accepted friends
                            case Contact.ContactStatus.Accepted:
                                btnAddContact.Visible = true;
                                btnAddContact.Enabled = true;
                                btnAddContact.Image = Properties.Resources.RemoveContactIcon;

                                // Handlers are added, not replaced, so this must run only once per
                                // load or a click would fire the remove dialog twice.
                                btnAddContact.Click += btnAddContact_Click_Remove;

                                //Messaging only for users who are not offline, last online only for offline users
                                if(userStatus >= UserStatus.Online) btnMessage.Visible = true;
                                if (userStatus == UserStatus.Offline) lblLastOnline.Visible = true;
                                break;

                        }
  
                    }

                    //If current user is NOT the owner of contact object, check user status
                    else if (contactUser.UserId == _apiService.CurrentUser.Id)
                    {
                        // Only PENDING and ACCEPTED are handled for the receiving side; other
                        // statuses leave the add button visible with no click handler.
                        switch (contactUser.UserStatus)
                        {
                            //If contact object is pending
                            case Contact.ContactStatus.Pending:
                                btnAddContact.Visible = false;
                                btnAccept.Visible = true;
                                btnDecline.Visible = true;
                                btnCancelRequest.Visible = false;
                                break;

                            //If contact user is accepted friends
                            case Contact.ContactStatus.Accepted:
                                btnAccept.Visible = false;
                                btnDecline.Visible = false;
                                btnCancelRequest.Visible = false;

                                btnAddContact.Visible = true;
                                btnAddContact.Enabled = true;
                                btnAddContact.Image = Properties.Resources.RemoveContactIcon;

                                btnAddContact.Click += btnAddContact_Click_Remove;

                                //Messaging only for users who are not offline, last online only for offline users
                                if (userStatus >= UserStatus.Online) btnMessage.Visible = true;
                                if (userStatus == UserStatus.Offline) lblLastOnline.Visible = true;
                                break;

                        }
                    }
                }

                //Otherwise set button to default add guy icon and add user to contacts action click
                else
                {
                    btnAddContact.Visible = true;
                    // Reached when no contact record links the two users.
                    btnAddContact.Click += btnAddContact_Click_Add;
                }
            }
            //Otherwise set button to default add guy icon and add user to contacts action click
            else
            {
                btnAddContact.Visible = true;

                btnAddContact.Click += btnAddContact_Click_Add;
            }
        }

        //Clears stored values in case new user clicks on profile of image
        private void Profile_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only these two fields are cleared; the contact list and cosmetic bytes remain
            // referenced.
            _userInformationDto = null;
            pfpRes = null;
        }


        private async void btnAddContact_Click_Add(object sender, EventArgs e)
        {
            var response = await _apiService.AddContactToCurrentUser(_userInformationDto.Id);

            if (response.Success)
            {
                // Disabled so a second click can't send a duplicate request while the request is
                // pending.
                btnAddContact.Enabled = false;
                btnAddContact.Image = Image.FromStream(new MemoryStream(Properties.Resources.RequestSentIcon));

                btnCancelRequest.Visible = true;
            }
        }

        private async void btnAddContact_Click_Remove(object sender, EventArgs e)
        {
            //Confirmation
            if (MessageBox.Show("Are You Sure You Want To Remove This User From Your Contacts?","Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            
            var response = await _apiService.RemoveContactFromCurrentUser(_userInformationDto.Id);

            if (response.Success)
            {
                btnAddContact.Image = Properties.Resources.AddContactIcon;
                // Swapping handlers turns the same button back into "add" without reopening the
                // form.
                btnAddContact.Click -= btnAddContact_Click_Remove;
                btnAddContact.Click += btnAddContact_Click_Add;

                btnMessage.Visible = false;
            }
        }

        private async void btnAccept_Click(object sender, EventArgs e)
        {
            var response = await _apiService.AcceptContactRequest(_userInformationDto.Id);

            if (response.Success)
            {
                btnAccept.Visible = false;
                btnDecline.Visible = false;
                btnAddContact.Visible = true;
                btnAddContact.Image = Properties.Resources.RemoveContactIcon;

                // Adds a handler without removing any, so btnAddContact must have none attached
                // when the request is accepted.
                btnAddContact.Click += btnAddContact_Click_Remove;

                if (_userInformationDto?.Status >= (int)UserStatus.Online) btnMessage.Visible = true;
            }
        }

        private async void btnDecline_Click(object sender, EventArgs e)
        {
            //Confirmation
            if (MessageBox.Show("Are You Sure You Want To Decline This Request?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            // Declining uses the same remove call as removing a contact or cancelling a request.
            var response = await _apiService.RemoveContactFromCurrentUser(_userInformationDto.Id);

            if (response.Success)
            {
                btnAccept.Visible = false;
                btnDecline.Visible = false;
                btnAddContact.Visible = true;
                btnAddContact.Image = Properties.Resources.AddContactIcon;

                // Adds the add-handler without removing any existing one.
                btnAddContact.Click += btnAddContact_Click_Add;
            }
        }

        private async void btnCancelRequest_Click(object sender, EventArgs e)
        {
            //Confirmation
            if (MessageBox.Show("Are You Sure You Want To Cancel This Request?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            
            var response = await _apiService.RemoveContactFromCurrentUser(_userInformationDto.Id);

            if (response.Success)
            {
                btnAddContact.Enabled = true;
                btnAddContact.Image = Properties.Resources.AddContactIcon;

                // Removing first keeps exactly one add-handler attached even if one was already
                // subscribed; removing an absent handler does nothing.
                btnAddContact.Click -= btnAddContact_Click_Add;
                btnAddContact.Click += btnAddContact_Click_Add;

                btnCancelRequest.Visible = false;
            }
        }

        private void btnMessage_Click(object sender, EventArgs e)
        {
            // dm is created before Close so it outlives this form.
            DirectMessage dm = new DirectMessage(_gatewayService, _apiService, _userInformationDto, null);
            this.Close();
            dm.Show();
        }

        /// <summary>
        /// Assumes lastLogin is UTC; a Local value is left unchanged, while an Unspecified value is
        /// treated as local time and shifted again. Units are truncated by casting to int, so 90
        /// minutes reads "1 hour(s) ago". Months are 30 days and years 365 days, so 29 days reads
        /// "4 week(s) ago" and 364 days reads "12 month(s) ago". A future time gives a negative
        /// span that falls under "just now".
        /// </summary>
        private static string FormatLastLogin(DateTime lastLogin)
        {
            lastLogin = lastLogin.ToLocalTime(); // Convert to local time
            TimeSpan timeSinceLogin = (DateTime.Now - lastLogin);

            string result = "Last Online";

            if (timeSinceLogin.TotalSeconds < 60)
                return result += " just now";
            if (timeSinceLogin.TotalMinutes < 60)
                return result += $" {(int)timeSinceLogin.TotalMinutes} minute(s) ago";
            if (timeSinceLogin.TotalHours < 24)
                return result += $" {(int)timeSinceLogin.TotalHours} hour(s) ago";
            if (timeSinceLogin.TotalDays < 7)
                return result += $" {(int)timeSinceLogin.TotalDays} day(s) ago";
            if (timeSinceLogin.TotalDays < 30)
                return result += $" {(int)(timeSinceLogin.TotalDays / 7)} week(s) ago";
            if (timeSinceLogin.TotalDays < 365)
                return result += $" {(int)(timeSinceLogin.TotalDays / 30)} month(s) ago";

            return result += $" {(int)(timeSinceLogin.TotalDays / 365)} year(s) ago";
        }
    }
}
