using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QtCNETAPI.Dtos.User;
using QtCNETAPI.Models;
using QtCNETAPI.Services.ApiService;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;
using Point = System.Drawing.Point;
using TextBox = System.Windows.Forms.TextBox;

namespace qtc_net_client_2.Forms
{
    public class ResetPassword : Form
    {
        // DI: _apiService
        private IApiService _apiService;

        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel pEmailBox;
        private Button btnSend;
        private Label lblHeader;
        private TextBox tbEmail;
        private Panel pResetPasswordBox;
        private TextBox tbConfirmPassword;
        private Label lblConfirmPassword;
        private TextBox tbNewPassword;
        private Label lblNewPassword;
        private TextBox tbToken;
        private Label lblToken;
        private Button btnResetPassword;
        private PictureBox pbLoginBanner;
        // DI Constructor.
        public ResetPassword(IApiService apiService)
        {
            _apiService = apiService;
            InitializeComponent();
        }


        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            pEmailBox = new Panel();
            btnSend = new Button();
            lblHeader = new Label();
            tbEmail = new TextBox();
            pResetPasswordBox = new Panel();
            btnResetPassword = new Button();
            tbConfirmPassword = new TextBox();
            lblConfirmPassword = new Label();
            tbNewPassword = new TextBox();
            lblNewPassword = new Label();
            tbToken = new TextBox();
            lblToken = new Label();
            pbLoginBanner = new PictureBox();
            pEmailBox.SuspendLayout();
            pResetPasswordBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbLoginBanner).BeginInit();
            SuspendLayout();
            // 
            // pEmailBox
            // 
            pEmailBox.Anchor = AnchorStyles.Bottom;
            pEmailBox.BorderStyle = BorderStyle.FixedSingle;
            pEmailBox.Controls.Add(btnSend);
            pEmailBox.Controls.Add(lblHeader);
            pEmailBox.Controls.Add(tbEmail);
            pEmailBox.Location = new Point(101, 125);
            pEmailBox.Name = "pEmailBox";
            pEmailBox.Size = new Size(458, 94);
            pEmailBox.TabIndex = 0;
            // 
            // btnSend
            // 
            btnSend.Location = new Point(193, 59);
            btnSend.Name = "btnSend";
            btnSend.Size = new Size(75, 23);
            btnSend.TabIndex = 9;
            btnSend.Text = "Send";
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += btnSend_Click;
            // 
            // lblHeader
            // 
            lblHeader.AutoSize = true;
            lblHeader.Font = new Font("Segoe UI Light", 9F);
            lblHeader.ForeColor = SystemColors.ControlLight;
            lblHeader.Location = new Point(23, 12);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(412, 15);
            lblHeader.TabIndex = 8;
            lblHeader.Text = "Please Enter Your Email, If An Account Exists With This Email, We'll Send You A Link";
            // 
            // tbEmail
            // 
            tbEmail.Location = new Point(19, 30);
            tbEmail.Name = "tbEmail";
            tbEmail.Size = new Size(424, 23);
            tbEmail.TabIndex = 7;
            // 
            // pResetPasswordBox
            // 
            pResetPasswordBox.Anchor = AnchorStyles.Bottom;
            pResetPasswordBox.BorderStyle = BorderStyle.FixedSingle;
            pResetPasswordBox.Controls.Add(btnResetPassword);
            pResetPasswordBox.Controls.Add(tbConfirmPassword);
            pResetPasswordBox.Controls.Add(lblConfirmPassword);
            pResetPasswordBox.Controls.Add(tbNewPassword);
            pResetPasswordBox.Controls.Add(lblNewPassword);
            pResetPasswordBox.Controls.Add(tbToken);
            pResetPasswordBox.Controls.Add(lblToken);
            pResetPasswordBox.Location = new Point(17, 106);
            pResetPasswordBox.Name = "pResetPasswordBox";
            pResetPasswordBox.Size = new Size(596, 138);
            pResetPasswordBox.TabIndex = 1;
            pResetPasswordBox.Visible = false;
            // 
            // btnResetPassword
            // 
            btnResetPassword.Location = new Point(270, 102);
            btnResetPassword.Name = "btnResetPassword";
            btnResetPassword.Size = new Size(100, 23);
            btnResetPassword.TabIndex = 15;
            btnResetPassword.Text = "Reset Password";
            btnResetPassword.UseVisualStyleBackColor = true;
            btnResetPassword.Click += btnResetPassword_Click;
            // 
            // tbConfirmPassword
            // 
            tbConfirmPassword.Location = new Point(123, 73);
            tbConfirmPassword.Name = "tbConfirmPassword";
            tbConfirmPassword.PasswordChar = '*';
            tbConfirmPassword.Size = new Size(424, 23);
            tbConfirmPassword.TabIndex = 14;
            // 
            // lblConfirmPassword
            // 
            lblConfirmPassword.AutoSize = true;
            lblConfirmPassword.Font = new Font("Segoe UI Light", 9F);
            lblConfirmPassword.ForeColor = SystemColors.ControlLight;
            lblConfirmPassword.Location = new Point(20, 76);
            lblConfirmPassword.Name = "lblConfirmPassword";
            lblConfirmPassword.Size = new Size(97, 15);
            lblConfirmPassword.TabIndex = 13;
            lblConfirmPassword.Text = "Confirm Password";
            // 
            // tbNewPassword
            // 
            tbNewPassword.Location = new Point(123, 44);
            tbNewPassword.Name = "tbNewPassword";
            tbNewPassword.PasswordChar = '*';
            tbNewPassword.Size = new Size(424, 23);
            tbNewPassword.TabIndex = 12;
            // 
            // lblNewPassword
            // 
            lblNewPassword.AutoSize = true;
            lblNewPassword.Font = new Font("Segoe UI Light", 9F);
            lblNewPassword.ForeColor = SystemColors.ControlLight;
            lblNewPassword.Location = new Point(36, 47);
            lblNewPassword.Name = "lblNewPassword";
            lblNewPassword.Size = new Size(81, 15);
            lblNewPassword.TabIndex = 11;
            lblNewPassword.Text = "New Password";
            // 
            // tbToken
            // 
            tbToken.Location = new Point(123, 15);
            tbToken.Name = "tbToken";
            tbToken.Size = new Size(424, 23);
            tbToken.TabIndex = 10;
            // 
            // lblToken
            // 
            lblToken.AutoSize = true;
            lblToken.Font = new Font("Segoe UI Light", 9F);
            lblToken.ForeColor = SystemColors.ControlLight;
            lblToken.Location = new Point(82, 18);
            lblToken.Name = "lblToken";
            lblToken.Size = new Size(35, 15);
            lblToken.TabIndex = 9;
            lblToken.Text = "Token";
            // 
            // pbLoginBanner
            // 
            pbLoginBanner.Image = Properties.Resources.LoginBanner;
            pbLoginBanner.Location = new Point(-3, -1);
            pbLoginBanner.Name = "pbLoginBanner";
            pbLoginBanner.Size = new Size(521, 99);
            pbLoginBanner.SizeMode = PictureBoxSizeMode.StretchImage;
            pbLoginBanner.TabIndex = 2;
            pbLoginBanner.TabStop = false;
            // 
            // ResetPassword
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DodgerBlue;
            ClientSize = new Size(622, 256);
            Controls.Add(pEmailBox);
            Controls.Add(pResetPasswordBox);
            Controls.Add(pbLoginBanner);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ResetPassword";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "QtC.NET Client - Reset Password";
            pEmailBox.ResumeLayout(false);
            pEmailBox.PerformLayout();
            pResetPasswordBox.ResumeLayout(false);
            pResetPasswordBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbLoginBanner).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private async void btnSend_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbEmail.Text))
            {
                tbEmail.Enabled = false;
                btnSend.Enabled = false;

                // We only take action on success status code
                ServiceResponse<bool> response = await _apiService.SendPasswordResetEmail(tbEmail.Text);
                if (response is {Success: true, Data: true})
                {
                    pEmailBox.Visible = false;
                    pResetPasswordBox.Visible = true;
                    
                    MessageBox.Show("Got It! You should receive an email shortly.\nIf you do not receive an email, check your spam.");
                    
                    return;

                }

                // Alert user its not successful.
                MessageBox.Show("Sorry, This Server Doesn't Have Email Features Enabled Or Something Went Wrong.\nIf you cannot login, you may need to contact the server admin.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private async void btnResetPassword_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbToken.Text) && !string.IsNullOrEmpty(tbNewPassword.Text) && !string.IsNullOrEmpty(tbConfirmPassword.Text))
            {
                if (tbNewPassword.Text != tbConfirmPassword.Text)
                {
                    MessageBox.Show("The passwords do not match.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                tbToken.Enabled = false;
                tbNewPassword.Enabled = false;
                tbConfirmPassword.Enabled = false;
                btnResetPassword.Enabled = false;

                // Call API To Reset Password
                ServiceResponse<bool> response = await _apiService.ResetPassword(new UserPasswordResetDto() {Token = tbToken.Text, Password = tbNewPassword.Text});
                if (response is {Success: true, Data: true})
                {
                    MessageBox.Show("Your Password Has Been Reset. You may now login with the new password.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                    return;
                }
                
                // Alert User if the server errors
                MessageBox.Show(response?.Message ?? "", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();

            }
        }
    }
}
