namespace qtc_net_client_2.Forms
{
    partial class GuessTheNumber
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
            tbGuess = new TextBox();
            btnGuess = new Button();
            lblResult = new Label();
            SuspendLayout();
            // 
            // lblHeader
            // 
            lblHeader.AutoSize = true;
            lblHeader.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            lblHeader.ForeColor = Color.White;
            lblHeader.Location = new Point(12, 12);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(150, 15);
            lblHeader.TabIndex = 0;
            lblHeader.Text = "Guess The Number!";
            // 
            // tbGuess
            // 
            tbGuess.Location = new Point(12, 33);
            tbGuess.Name = "tbGuess";
            tbGuess.Size = new Size(120, 23);
            tbGuess.TabIndex = 1;
            // 
            // btnGuess
            // 
            btnGuess.Location = new Point(138, 33);
            btnGuess.Name = "btnGuess";
            btnGuess.Size = new Size(75, 23);
            btnGuess.TabIndex = 2;
            btnGuess.Text = "Guess";
            btnGuess.UseVisualStyleBackColor = true;
            btnGuess.Click += btnGuess_Click;
            // 
            // lblResult
            // 
            lblResult.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            lblResult.ForeColor = Color.White;
            lblResult.Location = new Point(12, 62);
            lblResult.Name = "lblResult";
            lblResult.Size = new Size(300, 25);
            lblResult.TabIndex = 3;
            // 
            // GuessTheNumber
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DodgerBlue;
            ClientSize = new Size(324, 99);
            Controls.Add(lblResult);
            Controls.Add(btnGuess);
            Controls.Add(tbGuess);
            Controls.Add(lblHeader);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "GuessTheNumber";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "QtC.NET Client - Guess The Number";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label lblHeader;
        private TextBox tbGuess;
        private Button btnGuess;
        private Label lblResult;
    }
}
