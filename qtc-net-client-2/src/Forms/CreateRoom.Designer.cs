namespace qtc_net_client_2.Forms
{
    partial class CreateRoom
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
            lblRoomName = new Label();
            tbRoomName = new TextBox();
            btnCreate = new Button();
            SuspendLayout();
            // 
            // lblRoomName
            // 
            lblRoomName.AutoSize = true;
            lblRoomName.Font = new Font("Segoe UI Light", 9F);
            lblRoomName.ForeColor = SystemColors.ControlLight;
            lblRoomName.Location = new Point(12, 15);
            lblRoomName.Name = "lblRoomName";
            lblRoomName.Size = new Size(71, 15);
            lblRoomName.TabIndex = 0;
            lblRoomName.Text = "Room Name";
            // 
            // tbRoomName
            // 
            tbRoomName.Location = new Point(89, 12);
            tbRoomName.Name = "tbRoomName";
            tbRoomName.Size = new Size(250, 23);
            tbRoomName.TabIndex = 1;
            // 
            // btnCreate
            // 
            btnCreate.Location = new Point(89, 41);
            btnCreate.Name = "btnCreate";
            btnCreate.Size = new Size(75, 23);
            btnCreate.TabIndex = 2;
            btnCreate.Text = "Create";
            btnCreate.UseVisualStyleBackColor = true;
            btnCreate.Click += btnCreate_Click;
            // 
            // CreateRoom
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DodgerBlue;
            ClientSize = new Size(354, 76);
            Controls.Add(btnCreate);
            Controls.Add(tbRoomName);
            Controls.Add(lblRoomName);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CreateRoom";
            StartPosition = FormStartPosition.CenterParent;
            Text = "QtC.NET Client - Create Room";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label lblRoomName;
        private TextBox tbRoomName;
        private Button btnCreate;
    }
}
