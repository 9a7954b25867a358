namespace qtc_net_client_2
{
    /// <summary>
    /// Stands in for the ApplicationConfiguration class that only .NET 6+ generates.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
