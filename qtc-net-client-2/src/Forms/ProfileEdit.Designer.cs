namespace qtc_net_client_2.Forms
{
    partial class ProfileEdit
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
            lblUsername = new Label();
            tbUsername = new TextBox();
            lblBio = new Label();
            rtxtBio = new RichTextBox();
            lblDateOfBirth = new Label();
            dtpDateOfBirth = new DateTimePicker();
            btnSave = new Button();
            SuspendLayout();
            // 
            // lblUsername
            // 
            lblUsername.AutoSize = true;
            lblUsername.Font = new Font("Segoe UI Light", 9F);
            lblUsername.ForeColor = SystemColors.ControlLight;
            lblUsername.Location = new Point(35, 15);
            lblUsername.Name = "lblUsername";
            lblUsername.Size = new Size(58, 15);
            lblUsername.TabIndex = 0;
            lblUsername.Text = "Username";
            // 
            // tbUsername
            // 
            tbUsername.Location = new Point(99, 12);
            tbUsername.Name = "tbUsername";
            tbUsername.Size = new Size(300, 23);
            tbUsername.TabIndex = 1;
            // 
            // lblBio
            // 
            lblBio.AutoSize = true;
            lblBio.Font = new Font("Segoe UI Light", 9F);
            lblBio.ForeColor = SystemColors.ControlLight;
            lblBio.Location = new Point(72, 44);
            lblBio.Name = "lblBio";
            lblBio.Size = new Size(21, 15);
            lblBio.TabIndex = 2;
            lblBio.Text = "Bio";
            // 
            // rtxtBio
            // 
            rtxtBio.Location = new Point(99, 41);
            rtxtBio.Name = "rtxtBio";
            rtxtBio.Size = new Size(300, 96);
            rtxtBio.TabIndex = 3;
            rtxtBio.Text = "";
            // 
            // lblDateOfBirth
            // 
            lblDateOfBirth.AutoSize = true;
            lblDateOfBirth.Font = new Font("Segoe UI Light", 9F);
            lblDateOfBirth.ForeColor = SystemColors.ControlLight;
            lblDateOfBirth.Location = new Point(19, 146);
            lblDateOfBirth.Name = "lblDateOfBirth";
            lblDateOfBirth.Size = new Size(74, 15);
            lblDateOfBirth.TabIndex = 4;
            lblDateOfBirth.Text = "Date Of Birth";
            // 
            // dtpDateOfBirth
            // 
            dtpDateOfBirth.Format = DateTimePickerFormat.Short;
            dtpDateOfBirth.Location = new Point(99, 143);
            dtpDateOfBirth.Name = "dtpDateOfBirth";
            dtpDateOfBirth.Size = new Size(150, 23);
            dtpDateOfBirth.TabIndex = 5;
            // 
            // btnSave
            // 
            btnSave.Location = new Point(99, 172);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 23);
            btnSave.TabIndex = 6;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // ProfileEdit
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DodgerBlue;
            ClientSize = new Size(414, 207);
            Controls.Add(btnSave);
            Controls.Add(dtpDateOfBirth);
            Controls.Add(lblDateOfBirth);
            Controls.Add(rtxtBio);
            Controls.Add(lblBio);
            Controls.Add(tbUsername);
            Controls.Add(lblUsername);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProfileEdit";
            StartPosition = FormStartPosition.CenterParent;
            Text = "QtC.NET Client - Edit Profile";
            Load += ProfileEdit_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label lblUsername;
        private TextBox tbUsername;
        private Label lblBio;
        private RichTextBox rtxtBio;
        private Label lblDateOfBirth;
        private DateTimePicker dtpDateOfBirth;
        private Button btnSave;
    }
}
