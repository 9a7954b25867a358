namespace qtc_net_client_2.Forms
{
    partial class StoreItemDisplay
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StoreItemDisplay));
            pbItemThumbnail = new PictureBox();
            lblName = new Label();
            lblDescription = new Label();
            btnBuy = new Button();
            pbCurrencyIcon = new PictureBox();
            lblPrice = new Label();
            ((System.ComponentModel.ISupportInitialize)pbItemThumbnail).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pbCurrencyIcon).BeginInit();
            SuspendLayout();
            // 
            // pbItemThumbnail
            // 
            pbItemThumbnail.Location = new Point(12, 12);
            pbItemThumbnail.Name = "pbItemThumbnail";
            pbItemThumbnail.Size = new Size(148, 141);
            pbItemThumbnail.SizeMode = PictureBoxSizeMode.StretchImage;
            pbItemThumbnail.TabIndex = 0;
            pbItemThumbnail.TabStop = false;
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Font = new Font("Segoe UI", 21.75F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            lblName.Location = new Point(165, 7);
            lblName.Name = "lblName";
            lblName.Size = new Size(239, 40);
            lblName.TabIndex = 1;
            lblName.Text = "Item Name Here";
            // 
            // lblDescription
            // 
            lblDescription.Location = new Point(169, 44);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(448, 109);
            lblDescription.TabIndex = 2;
            lblDescription.Text = resources.GetString("lblDescription.Text");
            // 
            // btnBuy
            // 
            btnBuy.ForeColor = Color.Black;
            btnBuy.Location = new Point(542, 157);
            btnBuy.Name = "btnBuy";
            btnBuy.Size = new Size(75, 23);
            btnBuy.TabIndex = 3;
            btnBuy.Text = "Buy";
            btnBuy.UseVisualStyleBackColor = true;
            btnBuy.Click += btnBuy_Click;
            // 
            // pbCurrencyIcon
            // 
            pbCurrencyIcon.Image = Properties.Resources.CurrencyIcon;
            pbCurrencyIcon.Location = new Point(48, 161);
            pbCurrencyIcon.Name = "pbCurrencyIcon";
            pbCurrencyIcon.Size = new Size(15, 14);
            pbCurrencyIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            pbCurrencyIcon.TabIndex = 19;
            pbCurrencyIcon.TabStop = false;
            // 
            // lblPrice
            // 
            lblPrice.AutoEllipsis = true;
            lblPrice.Font = new Font("Segoe UI", 8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPrice.Location = new Point(64, 162);
            lblPrice.Name = "lblPrice";
            lblPrice.Size = new Size(61, 13);
            lblPrice.TabIndex = 20;
            lblPrice.Text = "99,999,999";
            // 
            // StoreItemDisplay
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DodgerBlue;
            ClientSize = new Size(629, 188);
            Controls.Add(lblPrice);
            Controls.Add(pbCurrencyIcon);
            Controls.Add(btnBuy);
            Controls.Add(lblDescription);
            Controls.Add(lblName);
            Controls.Add(pbItemThumbnail);
            ForeColor = Color.White;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "StoreItemDisplay";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "QtC.NET Client - Store Item";
            Load += StoreItemDisplay_Load;
            ((System.ComponentModel.ISupportInitialize)pbItemThumbnail).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbCurrencyIcon).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private PictureBox pbItemThumbnail;
        private Label lblName;
        private Label lblDescription;
        private Button btnBuy;
        private PictureBox pbCurrencyIcon;
        private Label lblPrice;
    }
}
