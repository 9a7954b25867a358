namespace qtc_net_client_2.Forms
{
    partial class Register
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            pbLoginBanner = new PictureBox();
            lblUsername = new Label();
            tbUsername = new TextBox();
            lblEmail = new Label();
            tbEmail = new TextBox();
            lblPassword = new Label();
            tbPassword = new TextBox();
            lblConfirmPassword = new Label();
            tbConfirmPassword = new TextBox();
            lblDateOfBirth = new Label();
            dtpDateOfBirth = new DateTimePicker();
            btnRegister = new Button();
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
            // lblUsername
            // 
            lblUsername.AutoSize = true;
            lblUsername.Font = new Font("Segoe UI Light", 9F);
            lblUsername.ForeColor = SystemColors.ControlLight;
            lblUsername.Location = new Point(51, 109);
            lblUsername.Name = "lblUsername";
            lblUsername.Size = new Size(58, 15);
            lblUsername.TabIndex = 1;
            lblUsername.Text = "Username";
            // 
            // tbUsername
            // 
            tbUsername.Location = new Point(115, 106);
            tbUsername.Name = "tbUsername";
            tbUsername.Size = new Size(380, 23);
            tbUsername.TabIndex = 2;
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.Font = new Font("Segoe UI Light", 9F);
            lblEmail.ForeColor = SystemColors.ControlLight;
            lblEmail.Location = new Point(76, 138);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new Size(33, 15);
            lblEmail.TabIndex = 3;
            lblEmail.Text = "Email";
            // 
            // tbEmail
            // 
            tbEmail.Location = new Point(115, 135);
            tbEmail.Name = "tbEmail";
            tbEmail.Size = new Size(380, 23);
            tbEmail.TabIndex = 4;
            // 
            // lblPassword
            // 
            lblPassword.AutoSize = true;
            lblPassword.Font = new Font("Segoe UI Light", 9F);
            lblPassword.ForeColor = SystemColors.ControlLight;
            lblPassword.Location = new Point(54, 167);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new Size(55, 15);
            lblPassword.TabIndex = 5;
            lblPassword.Text = "Password";
            // 
            // tbPassword
            // 
            tbPassword.Location = new Point(115, 164);
            tbPassword.Name = "tbPassword";
            tbPassword.PasswordChar = '*';
            tbPassword.Size = new Size(380, 23);
            tbPassword.TabIndex = 6;
            // 
            // lblConfirmPassword
            // 
            lblConfirmPassword.AutoSize = true;
            lblConfirmPassword.Font = new Font("Segoe UI Light", 9F);
            lblConfirmPassword.ForeColor = SystemColors.ControlLight;
            lblConfirmPassword.Location = new Point(12, 196);
            lblConfirmPassword.Name = "lblConfirmPassword";
            lblConfirmPassword.Size = new Size(97, 15);
            lblConfirmPassword.TabIndex = 7;
            lblConfirmPassword.Text = "Confirm Password";
            // 
            // tbConfirmPassword
            // 
            tbConfirmPassword.Location = new Point(115, 193);
            tbConfirmPassword.Name = "tbConfirmPassword";
            tbConfirmPassword.PasswordChar = '*';
            tbConfirmPassword.Size = new Size(380, 23);
            tbConfirmPassword.TabIndex = 8;
            // 
            // lblDateOfBirth
            // 
            lblDateOfBirth.AutoSize = true;
            lblDateOfBirth.Font = new Font("Segoe UI Light", 9F);
            lblDateOfBirth.ForeColor = SystemColors.ControlLight;
            lblDateOfBirth.Location = new Point(35, 225);
            lblDateOfBirth.Name = "lblDateOfBirth";
            lblDateOfBirth.Size = new Size(74, 15);
            lblDateOfBirth.TabIndex = 9;
            lblDateOfBirth.Text = "Date Of Birth";
            // 
            // dtpDateOfBirth
            // 
            dtpDateOfBirth.Format = DateTimePickerFormat.Short;
            dtpDateOfBirth.Location = new Point(115, 222);
            dtpDateOfBirth.Name = "dtpDateOfBirth";
            dtpDateOfBirth.Size = new Size(150, 23);
            dtpDateOfBirth.TabIndex = 10;
            // 
            // btnRegister
            // 
            btnRegister.Location = new Point(115, 251);
            btnRegister.Name = "btnRegister";
            btnRegister.Size = new Size(75, 23);
            btnRegister.TabIndex = 11;
            btnRegister.Text = "Register";
            btnRegister.UseVisualStyleBackColor = true;
            btnRegister.Click += btnRegister_Click;
            // 
            // Register
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DodgerBlue;
            ClientSize = new Size(515, 289);
            Controls.Add(btnRegister);
            Controls.Add(dtpDateOfBirth);
            Controls.Add(lblDateOfBirth);
            Controls.Add(tbConfirmPassword);
            Controls.Add(lblConfirmPassword);
            Controls.Add(tbPassword);
            Controls.Add(lblPassword);
            Controls.Add(tbEmail);
            Controls.Add(lblEmail);
            Controls.Add(tbUsername);
            Controls.Add(lblUsername);
            Controls.Add(pbLoginBanner);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Register";
            StartPosition = FormStartPosition.CenterParent;
            Text = "QtC.NET Client - Register";
            ((System.ComponentModel.ISupportInitialize)pbLoginBanner).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private PictureBox pbLoginBanner;
        private Label lblUsername;
        private TextBox tbUsername;
        private Label lblEmail;
        private TextBox tbEmail;
        private Label lblPassword;
        private TextBox tbPassword;
        private Label lblConfirmPassword;
        private TextBox tbConfirmPassword;
        private Label lblDateOfBirth;
        private DateTimePicker dtpDateOfBirth;
        private Button btnRegister;
    }
}
