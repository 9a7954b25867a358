namespace qtc_net_client_2.Forms
{
    public partial class DonationWindow : Form
    {
        /// <summary>
        /// Shows only designer content: images, text and no event handlers.
        /// </summary>
        public DonationWindow()
        {
            InitializeComponent();
        }
    }
}
