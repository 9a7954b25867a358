namespace qtc_net_client_2.Controls
{
    partial class RoomEntryControl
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
            lblRoomName = new Label();
            lblUserCount = new Label();
            SuspendLayout();
            // 
            // lblRoomName
            // 
            lblRoomName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblRoomName.AutoEllipsis = true;
            lblRoomName.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            lblRoomName.Location = new Point(6, 4);
            lblRoomName.Name = "lblRoomName";
            lblRoomName.Size = new Size(220, 22);
            lblRoomName.TabIndex = 0;
            lblRoomName.Text = "Room";
            lblRoomName.DoubleClick += Entry_DoubleClick;
            // 
            // lblUserCount
            // 
            lblUserCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblUserCount.Font = new Font("Segoe UI Light", 9F);
            lblUserCount.Location = new Point(232, 7);
            lblUserCount.Name = "lblUserCount";
            lblUserCount.Size = new Size(80, 17);
            lblUserCount.TabIndex = 1;
            lblUserCount.Text = "0 Online";
            lblUserCount.TextAlign = ContentAlignment.MiddleRight;
            lblUserCount.DoubleClick += Entry_DoubleClick;
            // 
            // RoomEntryControl
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.AliceBlue;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(lblUserCount);
            Controls.Add(lblRoomName);
            Cursor = Cursors.Hand;
            Name = "RoomEntryControl";
            Size = new Size(318, 30);
            DoubleClick += Entry_DoubleClick;
            ResumeLayout(false);
        }

        #endregion

        private Label lblRoomName;
        private Label lblUserCount;
    }
}
