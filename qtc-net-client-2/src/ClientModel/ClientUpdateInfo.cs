/*
 * Describes the newest client release: its version, whether updating is mandatory, and where to
 * download which file.
 */
namespace qtc_net_client_2.ClientModel
{
    /// <summary>
    /// The update server's clientinfo.json.
    /// </summary>
    public class ClientUpdateInfo
    {
        public string Version { get; set; } = string.Empty;
        public bool IsUpdateMandatory { get; set; }
        public string DownloadUrl { get; set; } = string.Empty;
        public string ClientFileName { get; set; } = string.Empty;
    }
}
