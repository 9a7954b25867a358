namespace qtc_net_client_2.ClientModel
{
    /// <summary>
    /// The client's settings, saved to ./config.json by Program.
    /// </summary>
    public class Config
    {
        public string ServerUrl { get; set; } = "http://localhost:5268";
        public bool MinimizeToTray { get; set; } = true;
        public bool StartMinimized { get; set; } = false;
        public bool EnableDebugLogs { get; set; } = false;
        public string UpdateUrl { get; set; } = "https://client-updates.example";
    }
}
