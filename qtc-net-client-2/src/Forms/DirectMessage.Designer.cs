namespace qtc_net_client_2.Forms
{
    partial class DirectMessage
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
            lbMessages = new ListBox();
            tbMessage = new TextBox();
            btnSend = new Button();
            SuspendLayout();
            // 
            // lblUsername
            // 
            lblUsername.AutoSize = true;
            lblUsername.Font = new Font("Segoe UI", 16F, FontStyle.Bold | FontStyle.Italic);
            lblUsername.ForeColor = Color.White;
            lblUsername.Location = new Point(6, 4);
            lblUsername.Name = "lblUsername";
            lblUsername.Size = new Size(113, 30);
            lblUsername.TabIndex = 0;
            lblUsername.Text = "Username";
            // 
            // lbMessages
            // 
            lbMessages.HorizontalScrollbar = true;
            lbMessages.Location = new Point(12, 40);
            lbMessages.Name = "lbMessages";
            lbMessages.Size = new Size(460, 229);
            lbMessages.TabIndex = 1;
            // 
            // tbMessage
            // 
            tbMessage.Location = new Point(12, 278);
            tbMessage.Name = "tbMessage";
            tbMessage.Size = new Size(379, 23);
            tbMessage.TabIndex = 2;
            // 
            // btnSend
            // 
            btnSend.Location = new Point(397, 277);
            btnSend.Name = "btnSend";
            btnSend.Size = new Size(75, 25);
            btnSend.TabIndex = 3;
            btnSend.Text = "Send";
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += btnSend_Click;
            // 
            // DirectMessage
            // 
            AcceptButton = btnSend;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DodgerBlue;
            ClientSize = new Size(484, 313);
            Controls.Add(btnSend);
            Controls.Add(tbMessage);
            Controls.Add(lbMessages);
            Controls.Add(lblUsername);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "DirectMessage";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "QtC.NET Client - Direct Message";
            Load += DirectMessage_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label lblUsername;
        private ListBox lbMessages;
        private TextBox tbMessage;
        private Button btnSend;
    }
}
