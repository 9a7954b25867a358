namespace qtc_net_client_2.Controls
{
    /// <summary>
    /// One chat message: avatar, sender name and the wrapped message text.
    /// </summary>
    public partial class ChatMessageControl : UserControl
    {
        public string Username
        {
            get => lblUsername.Text;
            set => lblUsername.Text = value;
        }

        public string Message
        {
            get => lblMessage.Text;
            set => lblMessage.Text = value;
        }

        public Image? Avatar
        {
            get => pbAvatar.Image;
            set => pbAvatar.Image = value;
        }

        public ChatMessageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The height that shows the whole message wrapped at the given control width, and never
        /// less than the avatar needs.
        /// </summary>
        public int CalculateHeight(int width)
        {
            int textWidth = Math.Max(1, width - lblMessage.Left - 4);
            Size text = TextRenderer.MeasureText(Message, lblMessage.Font, new Size(textWidth, int.MaxValue), TextFormatFlags.WordBreak);
            return Math.Max(pbAvatar.Bottom + 4, lblMessage.Top + text.Height + 4);
        }
    }
}
