namespace qtc_net_client_2.Controls
{
    /// <summary>
    /// One contact in Main's contact list: avatar, status colour and name; a double-click anywhere
    /// on it raises ContactDoubleClicked.
    /// </summary>
    public partial class ContactEntryControl : UserControl
    {
        public event EventHandler? ContactDoubleClicked;

        public string Username
        {
            get => lblUsername.Text;
            set => lblUsername.Text = value;
        }

        public Image? Avatar
        {
            get => pbAvatar.Image;
            set => pbAvatar.Image = value;
        }

        public Color StatusColor
        {
            get => pStatus.BackColor;
            set => pStatus.BackColor = value;
        }

        public ContactEntryControl()
        {
            InitializeComponent();
        }

        private void Entry_DoubleClick(object sender, EventArgs e)
        {
            ContactDoubleClicked?.Invoke(this, e);
        }
    }
}
