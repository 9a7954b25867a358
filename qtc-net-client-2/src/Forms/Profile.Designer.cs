namespace qtc_net_client_2.Forms
{
    partial class Profile
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Profile));
            pbUserPfp = new System.Windows.Forms.PictureBox();
            lblUsername = new System.Windows.Forms.Label();
            rtxtBio = new System.Windows.Forms.RichTextBox();
            btnAddContact = new System.Windows.Forms.Button();
            btnAccept = new System.Windows.Forms.Button();
            btnDecline = new System.Windows.Forms.Button();
            btnCancelRequest = new System.Windows.Forms.Button();
            btnMessage = new System.Windows.Forms.Button();
            pbCurrencyIcon = new System.Windows.Forms.PictureBox();
            lblCurrencyAmount = new System.Windows.Forms.Label();
            flpUsernameCurrency = new System.Windows.Forms.FlowLayoutPanel();
            pCurrency = new System.Windows.Forms.Panel();
            lblLastOnline = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)pbUserPfp).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pbCurrencyIcon).BeginInit();
            flpUsernameCurrency.SuspendLayout();
            pCurrency.SuspendLayout();
            SuspendLayout();
            // 
            // pbUserPfp
            // 
            pbUserPfp.Image = Properties.Resources.DefaultPfp;
            pbUserPfp.Location = new System.Drawing.Point(9, 12);
            pbUserPfp.Name = "pbUserPfp";
            pbUserPfp.Size = new System.Drawing.Size(139, 138);
            pbUserPfp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pbUserPfp.TabIndex = 2;
            pbUserPfp.TabStop = false;
            // 
            // lblUsername
            // 
            lblUsername.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblUsername.AutoEllipsis = true;
            lblUsername.AutoSize = true;
            lblUsername.Font = new System.Drawing.Font("Segoe UI Light", 15F, System.Drawing.FontStyle.Bold);
            lblUsername.ForeColor = System.Drawing.Color.White;
            lblUsername.Location = new System.Drawing.Point(3, 0);
            lblUsername.Name = "lblUsername";
            lblUsername.Size = new System.Drawing.Size(105, 28);
            lblUsername.TabIndex = 3;
            lblUsername.Text = "Username";
            // 
            // rtxtBio
            // 
            rtxtBio.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            rtxtBio.Location = new System.Drawing.Point(152, 42);
            rtxtBio.Name = "rtxtBio";
            rtxtBio.ReadOnly = true;
            rtxtBio.Size = new System.Drawing.Size(472, 101);
            rtxtBio.TabIndex = 4;
            rtxtBio.Text = "";
            // 
            // btnAddContact
            // 
            btnAddContact.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnAddContact.BackColor = System.Drawing.Color.DodgerBlue;
            btnAddContact.FlatAppearance.BorderSize = 0;
            btnAddContact.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnAddContact.Image = Properties.Resources.AddContactIcon;
            btnAddContact.Location = new System.Drawing.Point(568, 4);
            btnAddContact.Name = "btnAddContact";
            btnAddContact.Size = new System.Drawing.Size(59, 36);
            btnAddContact.TabIndex = 5;
            btnAddContact.UseVisualStyleBackColor = false;
            btnAddContact.Visible = false;
            // 
            // btnAccept
            // 
            btnAccept.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnAccept.BackColor = System.Drawing.Color.DodgerBlue;
            btnAccept.FlatAppearance.BorderSize = 0;
            btnAccept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnAccept.Image = Properties.Resources.AcceptContactIcon;
            btnAccept.Location = new System.Drawing.Point(517, 4);
            btnAccept.Name = "btnAccept";
            btnAccept.Size = new System.Drawing.Size(54, 38);
            btnAccept.TabIndex = 6;
            btnAccept.UseVisualStyleBackColor = false;
            btnAccept.Visible = false;
            btnAccept.Click += btnAccept_Click;
            // 
            // btnDecline
            // 
            btnDecline.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnDecline.BackColor = System.Drawing.Color.DodgerBlue;
            btnDecline.FlatAppearance.BorderSize = 0;
            btnDecline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnDecline.Image = Properties.Resources.DeclineContactIcon;
            btnDecline.Location = new System.Drawing.Point(568, 3);
            btnDecline.Name = "btnDecline";
            btnDecline.Size = new System.Drawing.Size(52, 38);
            btnDecline.TabIndex = 7;
            btnDecline.UseVisualStyleBackColor = false;
            btnDecline.Visible = false;
            btnDecline.Click += btnDecline_Click;
            // 
            // btnCancelRequest
            // 
            btnCancelRequest.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnCancelRequest.BackColor = System.Drawing.Color.DodgerBlue;
            btnCancelRequest.FlatAppearance.BorderSize = 0;
            btnCancelRequest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancelRequest.Image = Properties.Resources.CancelRequestIcon;
            btnCancelRequest.Location = new System.Drawing.Point(513, 1);
            btnCancelRequest.Name = "btnCancelRequest";
            btnCancelRequest.Size = new System.Drawing.Size(57, 42);
            btnCancelRequest.TabIndex = 8;
            btnCancelRequest.UseVisualStyleBackColor = false;
            btnCancelRequest.Visible = false;
            btnCancelRequest.Click += btnCancelRequest_Click;
            // 
            // btnMessage
            // 
            btnMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnMessage.BackColor = System.Drawing.Color.DodgerBlue;
            btnMessage.FlatAppearance.BorderSize = 0;
            btnMessage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnMessage.Image = Properties.Resources.MessageIcon;
            btnMessage.Location = new System.Drawing.Point(518, 1);
            btnMessage.Name = "btnMessage";
            btnMessage.Size = new System.Drawing.Size(46, 42);
            btnMessage.TabIndex = 9;
            btnMessage.UseVisualStyleBackColor = false;
            btnMessage.Visible = false;
            btnMessage.Click += btnMessage_Click;
            // 
            // pbCurrencyIcon
            // 
            pbCurrencyIcon.Anchor = System.Windows.Forms.AnchorStyles.Left;
            pbCurrencyIcon.Image = Properties.Resources.CurrencyIcon;
            pbCurrencyIcon.Location = new System.Drawing.Point(5, 6);
            pbCurrencyIcon.Name = "pbCurrencyIcon";
            pbCurrencyIcon.Size = new System.Drawing.Size(15, 14);
            pbCurrencyIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pbCurrencyIcon.TabIndex = 11;
            pbCurrencyIcon.TabStop = false;
            // 
            // lblCurrencyAmount
            // 
            lblCurrencyAmount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblCurrencyAmount.AutoSize = true;
            lblCurrencyAmount.BackColor = System.Drawing.Color.Transparent;
            lblCurrencyAmount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblCurrencyAmount.ForeColor = System.Drawing.Color.White;
            lblCurrencyAmount.Location = new System.Drawing.Point(22, 6);
            lblCurrencyAmount.Name = "lblCurrencyAmount";
            lblCurrencyAmount.Size = new System.Drawing.Size(14, 15);
            lblCurrencyAmount.TabIndex = 12;
            lblCurrencyAmount.Text = "0";
            lblCurrencyAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // flpUsernameCurrency
            // 
            flpUsernameCurrency.BackColor = System.Drawing.Color.Transparent;
            flpUsernameCurrency.Controls.Add(lblUsername);
            flpUsernameCurrency.Controls.Add(pCurrency);
            flpUsernameCurrency.Location = new System.Drawing.Point(152, 8);
            flpUsernameCurrency.Name = "flpUsernameCurrency";
            flpUsernameCurrency.Size = new System.Drawing.Size(357, 33);
            flpUsernameCurrency.TabIndex = 13;
            flpUsernameCurrency.WrapContents = false;
            // 
            // pCurrency
            // 
            pCurrency.Anchor = System.Windows.Forms.AnchorStyles.Left;
            pCurrency.AutoSize = true;
            pCurrency.Controls.Add(pbCurrencyIcon);
            pCurrency.Controls.Add(lblCurrencyAmount);
            pCurrency.Location = new System.Drawing.Point(114, 3);
            pCurrency.Name = "pCurrency";
            pCurrency.Size = new System.Drawing.Size(39, 23);
            pCurrency.TabIndex = 14;
            // 
            // lblLastOnline
            // 
            lblLastOnline.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblLastOnline.AutoSize = true;
            lblLastOnline.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            lblLastOnline.ForeColor = System.Drawing.Color.Silver;
            lblLastOnline.Location = new System.Drawing.Point(155, 146);
            lblLastOnline.Name = "lblLastOnline";
            lblLastOnline.Size = new System.Drawing.Size(70, 15);
            lblLastOnline.TabIndex = 15;
            lblLastOnline.Text = "Last Online";
            lblLastOnline.Visible = false;
            // 
            // Profile
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.DodgerBlue;
            ClientSize = new System.Drawing.Size(631, 167);
            Controls.Add(flpUsernameCurrency);
            Controls.Add(btnAccept);
            Controls.Add(lblLastOnline);
            Controls.Add(btnDecline);
            Controls.Add(btnCancelRequest);
            Controls.Add(btnAddContact);
            Controls.Add(rtxtBio);
            Controls.Add(pbUserPfp);
            Controls.Add(btnMessage);
            Font = new System.Drawing.Font("Segoe UI Light", 9F);
            ForeColor = System.Drawing.Color.White;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Profile";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "QtC.NET Client - User Profile";
            FormClosed += Profile_FormClosed;
            Load += frmProfile_Load;
            ((System.ComponentModel.ISupportInitialize)pbUserPfp).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbCurrencyIcon).EndInit();
            flpUsernameCurrency.ResumeLayout(false);
            flpUsernameCurrency.PerformLayout();
            pCurrency.ResumeLayout(false);
            pCurrency.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.PictureBox pbUserPfp;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.RichTextBox rtxtBio;
        private System.Windows.Forms.Button btnAddContact;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.Button btnDecline;
        private System.Windows.Forms.Button btnCancelRequest;
        private System.Windows.Forms.Button btnMessage;
        private System.Windows.Forms.PictureBox pbCurrencyIcon;
        private System.Windows.Forms.Label lblCurrencyAmount;
        private System.Windows.Forms.FlowLayoutPanel flpUsernameCurrency;
        private System.Windows.Forms.Panel pCurrency;
        private System.Windows.Forms.Label lblLastOnline;
    }
}
