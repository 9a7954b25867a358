namespace qtc_net_client_2.Forms
{
    partial class CurrencyJackpotSpinner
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
            lblTokensWon = new System.Windows.Forms.Label();
            btnClaim = new System.Windows.Forms.Button();
            pbHornLeft = new System.Windows.Forms.PictureBox();
            pbHornRight = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)pbHornLeft).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pbHornRight).BeginInit();
            SuspendLayout();
            // 
            // lblTokensWon
            // 
            lblTokensWon.AutoEllipsis = true;
            lblTokensWon.Font = new System.Drawing.Font("Segoe UI Black", 13F);
            lblTokensWon.Location = new System.Drawing.Point(145, 33);
            lblTokensWon.Name = "lblTokensWon";
            lblTokensWon.Size = new System.Drawing.Size(129, 25);
            lblTokensWon.TabIndex = 0;
            lblTokensWon.Text = "999 Q's Won";
            lblTokensWon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnClaim
            // 
            btnClaim.Enabled = false;
            btnClaim.Location = new System.Drawing.Point(173, 72);
            btnClaim.Name = "btnClaim";
            btnClaim.Size = new System.Drawing.Size(75, 23);
            btnClaim.TabIndex = 1;
            btnClaim.Text = "Claim";
            btnClaim.UseVisualStyleBackColor = true;
            btnClaim.Click += btnClaim_Click;
            // 
            // pbHornLeft
            // 
            pbHornLeft.Image = Properties.Resources.right_horn_animated;
            pbHornLeft.Location = new System.Drawing.Point(12, 8);
            pbHornLeft.Name = "pbHornLeft";
            pbHornLeft.Size = new System.Drawing.Size(80, 100);
            pbHornLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pbHornLeft.TabIndex = 2;
            pbHornLeft.TabStop = false;
            pbHornLeft.Visible = false;
            // 
            // pbHornRight
            // 
            pbHornRight.Image = Properties.Resources.left_horn_animated;
            pbHornRight.Location = new System.Drawing.Point(337, 8);
            pbHornRight.Name = "pbHornRight";
            pbHornRight.Size = new System.Drawing.Size(78, 101);
            pbHornRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pbHornRight.TabIndex = 3;
            pbHornRight.TabStop = false;
            pbHornRight.Visible = false;
            // 
            // CurrencyJackpotSpinner
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.DodgerBlue;
            ClientSize = new System.Drawing.Size(427, 117);
            Controls.Add(pbHornRight);
            Controls.Add(pbHornLeft);
            Controls.Add(btnClaim);
            Controls.Add(lblTokensWon);
            DoubleBuffered = true;
            ForeColor = System.Drawing.Color.Black;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CurrencyJackpotSpinner";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "QtC.NET Client - Jackpot Spin";
            FormClosing += CurrencyJackpotSpinner_FormClosing;
            FormClosed += CurrencyJackpotSpinner_FormClosed;
            Load += CurrencyJackpotSpinner_Load;
            ((System.ComponentModel.ISupportInitialize)pbHornLeft).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbHornRight).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblTokensWon;
        private System.Windows.Forms.Button btnClaim;
        private System.Windows.Forms.PictureBox pbHornLeft;
        private System.Windows.Forms.PictureBox pbHornRight;
    }
}
