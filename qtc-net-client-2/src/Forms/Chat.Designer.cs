namespace qtc_net_client_2.Forms
{
    partial class Chat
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Chat));
            rtxtChatbox = new RichTextBox();
            btnSend = new Button();
            rtxtChat = new RichTextBox();
            lblRoomName = new Label();
            SuspendLayout();
            // 
            // rtxtChatbox
            // 
            rtxtChatbox.Location = new Point(12, 268);
            rtxtChatbox.Name = "rtxtChatbox";
            rtxtChatbox.Size = new Size(512, 54);
            rtxtChatbox.TabIndex = 1;
            rtxtChatbox.Text = "";
            rtxtChatbox.KeyDown += rtxtChatbox_KeyDown;
            // 
            // btnSend
            // 
            btnSend.FlatAppearance.BorderSize = 0;
            btnSend.FlatStyle = FlatStyle.Flat;
            btnSend.Image = Properties.Resources.SendIcon;
            btnSend.Location = new Point(530, 268);
            btnSend.Name = "btnSend";
            btnSend.Size = new Size(75, 54);
            btnSend.TabIndex = 2;
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += btnSend_Click;
            // 
            // rtxtChat
            // 
            rtxtChat.HideSelection = false;
            rtxtChat.Location = new Point(12, 43);
            rtxtChat.Name = "rtxtChat";
            rtxtChat.ReadOnly = true;
            rtxtChat.Size = new Size(593, 219);
            rtxtChat.TabIndex = 3;
            rtxtChat.Text = "";
            // 
            // lblRoomName
            // 
            lblRoomName.AutoSize = true;
            lblRoomName.Font = new Font("Segoe UI", 25F, FontStyle.Bold | FontStyle.Italic);
            lblRoomName.ForeColor = Color.White;
            lblRoomName.Location = new Point(6, -4);
            lblRoomName.Margin = new Padding(4, 0, 4, 0);
            lblRoomName.Name = "lblRoomName";
            lblRoomName.Size = new Size(113, 46);
            lblRoomName.TabIndex = 8;
            lblRoomName.Text = "Room";
            // 
            // Chat
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DodgerBlue;
            ClientSize = new Size(617, 334);
            Controls.Add(lblRoomName);
            Controls.Add(rtxtChat);
            Controls.Add(btnSend);
            Controls.Add(rtxtChatbox);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "Chat";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "QtC.NET Client - Chat Room";
            FormClosing += frmChat_FormClosing;
            Load += frmChat_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private RichTextBox rtxtChatbox;
        private Button btnSend;
        private RichTextBox rtxtChat;
        private Label lblRoomName;
    }
}
