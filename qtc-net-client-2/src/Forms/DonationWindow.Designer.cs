namespace qtc_net_client_2.Forms
{
    partial class DonationWindow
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
            pbArt = new PictureBox();
            lblThanks = new Label();
            pbSupportBadge = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)pbArt).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pbSupportBadge).BeginInit();
            SuspendLayout();
            // 
            // pbArt
            // 
            pbArt.Image = Properties.Resources.cobalt_sittingatputer;
            pbArt.Location = new Point(12, 12);
            pbArt.Name = "pbArt";
            pbArt.Size = new Size(128, 128);
            pbArt.SizeMode = PictureBoxSizeMode.Zoom;
            pbArt.TabIndex = 0;
            pbArt.TabStop = false;
            // 
            // lblThanks
            // 
            lblThanks.Font = new Font("Segoe UI", 9F);
            lblThanks.ForeColor = Color.White;
            lblThanks.Location = new Point(146, 12);
            lblThanks.Name = "lblThanks";
            lblThanks.Size = new Size(200, 90);
            lblThanks.TabIndex = 1;
            lblThanks.Text = "Enjoying QtC.NET? Support Its Development!";
            // 
            // pbSupportBadge
            // 
            pbSupportBadge.Image = Properties.Resources.support_me_on_kofi_badge_blue;
            pbSupportBadge.Location = new Point(146, 108);
            pbSupportBadge.Name = "pbSupportBadge";
            pbSupportBadge.Size = new Size(160, 32);
            pbSupportBadge.SizeMode = PictureBoxSizeMode.Zoom;
            pbSupportBadge.TabIndex = 2;
            pbSupportBadge.TabStop = false;
            // 
            // DonationWindow
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DodgerBlue;
            ClientSize = new Size(358, 152);
            Controls.Add(pbSupportBadge);
            Controls.Add(lblThanks);
            Controls.Add(pbArt);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "DonationWindow";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "QtC.NET Client - Donate";
            ((System.ComponentModel.ISupportInitialize)pbArt).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbSupportBadge).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private PictureBox pbArt;
        private Label lblThanks;
        private PictureBox pbSupportBadge;
    }
}
