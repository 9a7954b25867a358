namespace qtc_net_client_2.Controls
{
    partial class ContactEntryControl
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

        #region Component Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            pbAvatar = new PictureBox();
            pStatus = new Panel();
            lblUsername = new Label();
            ((System.ComponentModel.ISupportInitialize)pbAvatar).BeginInit();
            SuspendLayout();
            // 
            // pbAvatar
            // 
            pbAvatar.Location = new Point(4, 4);
            pbAvatar.Name = "pbAvatar";
            pbAvatar.Size = new Size(32, 32);
            pbAvatar.SizeMode = PictureBoxSizeMode.StretchImage;
            pbAvatar.TabIndex = 0;
            pbAvatar.TabStop = false;
            pbAvatar.DoubleClick += Entry_DoubleClick;
            // 
            // pStatus
            // 
            pStatus.BackColor = Color.Gray;
            pStatus.Location = new Point(42, 15);
            pStatus.Name = "pStatus";
            pStatus.Size = new Size(10, 10);
            pStatus.TabIndex = 1;
            pStatus.DoubleClick += Entry_DoubleClick;
            // 
            // lblUsername
            // 
            lblUsername.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblUsername.AutoEllipsis = true;
            lblUsername.Font = new Font("Segoe UI", 10F);
            lblUsername.Location = new Point(58, 10);
            lblUsername.Name = "lblUsername";
            lblUsername.Size = new Size(254, 20);
            lblUsername.TabIndex = 2;
            lblUsername.Text = "Username";
            lblUsername.DoubleClick += Entry_DoubleClick;
            // 
            // ContactEntryControl
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.AliceBlue;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(lblUsername);
            Controls.Add(pStatus);
            Controls.Add(pbAvatar);
            Cursor = Cursors.Hand;
            Name = "ContactEntryControl";
            Size = new Size(318, 40);
            DoubleClick += Entry_DoubleClick;
            ((System.ComponentModel.ISupportInitialize)pbAvatar).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private PictureBox pbAvatar;
        private Panel pStatus;
        private Label lblUsername;
    }
}
