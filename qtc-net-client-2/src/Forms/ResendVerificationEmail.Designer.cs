namespace qtc_net_client_2.Forms
{
    partial class ResendVerificationEmail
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
            lblHeader = new Label();
            tbEmail = new TextBox();
            btnSend = new Button();
            SuspendLayout();
            // 
            // lblHeader
            // 
            lblHeader.AutoSize = true;
            lblHeader.Font = new Font("Segoe UI Light", 9F);
            lblHeader.ForeColor = SystemColors.ControlLight;
            lblHeader.Location = new Point(12, 12);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(300, 15);
            lblHeader.TabIndex = 0;
            lblHeader.Text = "Enter The Email You Registered With";
            // 
            // tbEmail
            // 
            tbEmail.Location = new Point(12, 33);
            tbEmail.Name = "tbEmail";
            tbEmail.Size = new Size(424, 23);
            tbEmail.TabIndex = 1;
            // 
            // btnSend
            // 
            btnSend.Location = new Point(186, 62);
            btnSend.Name = "btnSend";
            btnSend.Size = new Size(75, 23);
            btnSend.TabIndex = 2;
            btnSend.Text = "Send";
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += btnSend_Click;
            // 
            // ResendVerificationEmail
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DodgerBlue;
            ClientSize = new Size(448, 97);
            Controls.Add(btnSend);
            Controls.Add(tbEmail);
            Controls.Add(lblHeader);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ResendVerificationEmail";
            StartPosition = FormStartPosition.CenterParent;
            Text = "QtC.NET Client - Resend Verification Email";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label lblHeader;
        private TextBox tbEmail;
        private Button btnSend;
    }
}
