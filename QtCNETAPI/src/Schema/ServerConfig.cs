/*
 * Server state pushed by ReceiveServerConfig; IsDownMessage explains an outage.
 */
namespace QtCNETAPI.Schema;

public class ServerConfig
{
    public bool IsDown { get; set; }
    public string IsDownMessage { get; set; } = string.Empty;
}
