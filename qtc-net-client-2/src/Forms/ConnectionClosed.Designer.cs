namespace qtc_net_client_2.Forms
{
    partial class ConnectionClosed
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
            StatusLabel = new Label();
            btnTryAgain = new Button();
            btnClose = new Button();
            SuspendLayout();
            // 
            // StatusLabel
            // 
            StatusLabel.Font = new Font("Segoe UI", 9F);
            StatusLabel.ForeColor = Color.White;
            StatusLabel.Location = new Point(12, 12);
            StatusLabel.Name = "StatusLabel";
            StatusLabel.Size = new Size(330, 40);
            StatusLabel.TabIndex = 0;
            StatusLabel.Text = "The Connection To The Server Was Lost.";
            // 
            // btnTryAgain
            // 
            btnTryAgain.DialogResult = DialogResult.OK;
            btnTryAgain.Location = new Point(186, 58);
            btnTryAgain.Name = "btnTryAgain";
            btnTryAgain.Size = new Size(75, 23);
            btnTryAgain.TabIndex = 1;
            btnTryAgain.Text = "Try Again";
            btnTryAgain.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(267, 58);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 2;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            // 
            // ConnectionClosed
            // 
            AcceptButton = btnTryAgain;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DodgerBlue;
            CancelButton = btnClose;
            ClientSize = new Size(354, 93);
            Controls.Add(btnClose);
            Controls.Add(btnTryAgain);
            Controls.Add(StatusLabel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConnectionClosed";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "QtC.NET Client - Connection Lost";
            ResumeLayout(false);
        }

        #endregion

        public Label StatusLabel;
        private Button btnTryAgain;
        private Button btnClose;
    }
}
