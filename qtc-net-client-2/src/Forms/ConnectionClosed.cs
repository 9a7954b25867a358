namespace qtc_net_client_2.Forms
{
    /// <summary>
    /// Shown when the server connection is lost: OK means try again, Cancel or closing means quit.
    /// </summary>
    public partial class ConnectionClosed : Form
    {
        public ConnectionClosed()
        {
            InitializeComponent();
        }
    }
}
