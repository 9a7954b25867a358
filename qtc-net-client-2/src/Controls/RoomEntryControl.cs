/*
 * Presents one room as a name label and an "N Online" count that can be hidden, and forwards a
 * double-click on the control or either label as OnRoomDoubleClicked.
 */
namespace qtc_net_client_2.Controls
{
    /// <summary>
    /// One room in Main's room list; a double-click anywhere on it raises OnRoomDoubleClicked.
    /// </summary>
    public partial class RoomEntryControl : UserControl
    {
        public event EventHandler? OnRoomDoubleClicked;

        public string RoomName
        {
            get => lblRoomName.Text;
            set => lblRoomName.Text = value;
        }

        private int _roomUserCount;

        public int RoomUserCount
        {
            get => _roomUserCount;
            set
            {
                _roomUserCount = value;
                // The label text follows the count, so 3 becomes "3 Online".
                lblUserCount.Text = $"{value} Online";
            }
        }

        private bool _hideUserCount;

        public bool HideUserCount
        {
            get => _hideUserCount;
            // Stores the flag and sets the label's visibility to its opposite in one expression,
            // so true hides the count.
            set => lblUserCount.Visible = !(_hideUserCount = value);
        }

        public RoomEntryControl()
        {
            InitializeComponent();
        }

        private void Entry_DoubleClick(object sender, EventArgs e)
        {
            OnRoomDoubleClicked?.Invoke(this, e);
        }
    }
}
