/*
 * Runs a login dialog that signs the user in through the injected API service and closes with
 * DialogResult.OK on success. On load it first tries a saved access token through RefreshLogin,
 * and leaves the fields for manual entry only if no token is saved or the refresh fails. A manual
 * login sends the email, password and remember-me flag, then saves the returned token under the
 * service's current username. ToggleControls locks the inputs while each awaited call runs. The
 * link labels open the register, resend-verification and reset-password dialogs modally, passing
 * the same service.
 */
using QtCNETAPI.Dtos.User;
using QtCNETAPI.Services.ApiService;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace qtc_net_client_2.Forms {
    public partial class Login : Form {
        private IApiService _apiService;
        /// <summary>
        /// Built here rather than injected; it is read when the form loads and written only after a
        /// successful manual login.
        /// </summary>
        private QtCNETAPI.Services.CredentialService _credService = new QtCNETAPI.Services.CredentialService();

        public Login(IApiService apiService) {
            _apiService = apiService;
            InitializeComponent();
        }

        private async void frmLogin_Load(object sender, EventArgs e) {
            string? accessToken = _credService.GetAccessToken();
            // With no saved token the form simply stays enabled for manual entry.
            if(accessToken != null) {
                ToggleControls(enable: false, clearText: false);

                var response = await _apiService.RefreshLogin(accessToken);
                // A failed refresh shows no message and keeps any typed text, so the user can
                // still log in by hand.
                if(response.Success) {
                    DialogResult = DialogResult.OK;
                    this.Close();
                } else {
                    ToggleControls(enable: true, clearText: false);
                }
            }
        }

        private async void btnLogin_Click(object sender, EventArgs e) {
            // If either field is empty the click does nothing and shows no prompt.
            if(!string.IsNullOrEmpty(tbEmail.Text) && !string.IsNullOrEmpty(tbPassword.Text)) {
                ToggleControls(enable: false, clearText: false);
                var response = await _apiService.LoginAsync(new UserLoginDto {
                    Email = tbEmail.Text,
                    Password = tbPassword.Text,
                    RememberMe = cbRememberMe.Checked,
                });

                // Data must be non-null as well, because it is the token passed to
                // SaveAccessToken; CurrentUser is read after LoginAsync returns, so the service
                // must have set it by then.
                if(response.Success && response.Data != null) {
                    _credService.SaveAccessToken(_apiService.CurrentUser.Username, response.Data);
                    DialogResult = DialogResult.OK;
                    this.Close();
                } else {
                    // A failed attempt clears both fields before showing the server's message.
                    ToggleControls(enable: true,clearText: true);
                    MessageBox.Show(response.Message, "Login Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #region Click Events

        private void llblRegister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Register registerForm = new Register(_apiService);
            registerForm.ShowDialog();
        }

        private void llblResendEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            ResendVerificationEmail resendVerificationEmailForm = new ResendVerificationEmail(_apiService);
            resendVerificationEmailForm.ShowDialog();
        }

        private void llblForgotPasswor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            var resetPasswordForm = new ResetPassword(_apiService);
            resetPasswordForm.ShowDialog();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Only the two text boxes, the login button and the register link are switched; the
        /// checkbox and the other two links keep their state.
        /// </summary>
        private void ToggleControls(bool enable, bool clearText) {
            tbEmail.Enabled = enable;
            tbPassword.Enabled = enable;
            btnLogin.Enabled = enable;
            llblRegister.Enabled = enable;

            if(clearText) {
                tbEmail.Text = string.Empty;
                tbPassword.Text = string.Empty;
            }
        }

        

        #endregion
    }

    #region Designer Code

    partial class Login {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            pbLoginBanner = new PictureBox();
            tbEmail = new TextBox();
            lblEmail = new Label();
            lblPassword = new Label();
            tbPassword = new TextBox();
            btnLogin = new Button();
            llblRegister = new LinkLabel();
            cbRememberMe = new CheckBox();
            llblResendEmail = new LinkLabel();
            llblForgotPasswor = new LinkLabel();
            ((System.ComponentModel.ISupportInitialize)pbLoginBanner).BeginInit();
            SuspendLayout();
            // 
            // pbLoginBanner
            // 
            pbLoginBanner.Image = Properties.Resources.LoginBanner;
            pbLoginBanner.Location = new Point(-4, 0);
            pbLoginBanner.Name = "pbLoginBanner";
            pbLoginBanner.Size = new Size(521, 99);
            pbLoginBanner.SizeMode = PictureBoxSizeMode.StretchImage;
            pbLoginBanner.TabIndex = 0;
            pbLoginBanner.TabStop = false;
            // 
            // tbEmail
            // 
            tbEmail.Location = new Point(71, 106);
            tbEmail.Name = "tbEmail";
            tbEmail.Size = new Size(424, 23);
            tbEmail.TabIndex = 1;
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.Font = new Font("Segoe UI Light", 9F);
            lblEmail.ForeColor = SystemColors.ControlLight;
            lblEmail.Location = new Point(32, 109);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new Size(33, 15);
            lblEmail.TabIndex = 2;
            lblEmail.Text = "Email";
            // 
            // lblPassword
            // 
            lblPassword.AutoSize = true;
            lblPassword.Font = new Font("Segoe UI Light", 9F);
            lblPassword.ForeColor = SystemColors.ControlLight;
            lblPassword.Location = new Point(11, 138);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new Size(55, 15);
            lblPassword.TabIndex = 4;
            lblPassword.Text = "Password";
            // 
            // tbPassword
            // 
            tbPassword.Location = new Point(71, 135);
            tbPassword.Name = "tbPassword";
            tbPassword.PasswordChar = '*';
            tbPassword.Size = new Size(424, 23);
            tbPassword.TabIndex = 3;
            // 
            // btnLogin
            // 
            btnLogin.Location = new Point(71, 164);
            btnLogin.Name = "btnLogin";
            btnLogin.Size = new Size(75, 23);
            btnLogin.TabIndex = 5;
            btnLogin.Text = "Login";
            btnLogin.UseVisualStyleBackColor = true;
            btnLogin.Click += btnLogin_Click;
            // 
            // llblRegister
            // 
            llblRegister.AutoSize = true;
            llblRegister.Font = new Font("Segoe UI Light", 9F);
            llblRegister.LinkColor = SystemColors.ControlLight;
            llblRegister.Location = new Point(148, 168);
            llblRegister.Name = "llblRegister";
            llblRegister.Size = new Size(48, 15);
            llblRegister.TabIndex = 6;
            llblRegister.TabStop = true;
            llblRegister.Text = "Register";
            llblRegister.LinkClicked += llblRegister_LinkClicked;
            // 
            // cbRememberMe
            // 
            cbRememberMe.AutoSize = true;
            cbRememberMe.Font = new Font("Segoe UI Light", 9F);
            cbRememberMe.ForeColor = SystemColors.ControlLight;
            cbRememberMe.Location = new Point(198, 168);
            cbRememberMe.Name = "cbRememberMe";
            cbRememberMe.Size = new Size(163, 19);
            cbRememberMe.TabIndex = 7;
            cbRememberMe.Text = "Remember Me For 30 Days";
            cbRememberMe.UseVisualStyleBackColor = true;
            // 
            // llblResendEmail
            // 
            llblResendEmail.AutoSize = true;
            llblResendEmail.Font = new Font("Segoe UI Light", 9F);
            llblResendEmail.LinkColor = SystemColors.ControlLight;
            llblResendEmail.Location = new Point(369, 164);
            llblResendEmail.Name = "llblResendEmail";
            llblResendEmail.Size = new Size(129, 15);
            llblResendEmail.TabIndex = 8;
            llblResendEmail.TabStop = true;
            llblResendEmail.Text = "Resend Verification Email";
            llblResendEmail.LinkClicked += llblResendEmail_LinkClicked;
            // 
            // llblForgotPasswor
            // 
            llblForgotPasswor.AutoSize = true;
            llblForgotPasswor.Font = new Font("Segoe UI Light", 9F);
            llblForgotPasswor.LinkColor = SystemColors.ControlLight;
            llblForgotPasswor.Location = new Point(401, 181);
            llblForgotPasswor.Name = "llblForgotPasswor";
            llblForgotPasswor.Size = new Size(98, 15);
            llblForgotPasswor.TabIndex = 9;
            llblForgotPasswor.TabStop = true;
            llblForgotPasswor.Text = "Forgot Password?";
            llblForgotPasswor.LinkClicked += llblForgotPasswor_LinkClicked;
            // 
            // Login
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DodgerBlue;
            ClientSize = new Size(515, 203);
            Controls.Add(llblForgotPasswor);
            Controls.Add(llblResendEmail);
            Controls.Add(cbRememberMe);
            Controls.Add(llblRegister);
            Controls.Add(btnLogin);
            Controls.Add(lblPassword);
            Controls.Add(tbPassword);
            Controls.Add(lblEmail);
            Controls.Add(tbEmail);
            Controls.Add(pbLoginBanner);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "Login";
            StartPosition = FormStartPosition.CenterParent;
            Text = "QtC.NET Client - Login";
            Load += frmLogin_Load;
            ((System.ComponentModel.ISupportInitialize)pbLoginBanner).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private PictureBox pbLoginBanner;
        private TextBox tbEmail;
        private Label lblEmail;
        private Label lblPassword;
        private TextBox tbPassword;
        private Button btnLogin;
        private LinkLabel llblRegister;
        private CheckBox cbRememberMe;
        private LinkLabel llblResendEmail;
        private LinkLabel llblForgotPasswor;
    }

    #endregion
}
