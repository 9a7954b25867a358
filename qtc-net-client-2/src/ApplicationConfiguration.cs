using System.Reflection;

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

            // The designers are laid out for the default font of .NET 6+ (Segoe UI 9pt). net48 has no
            // Application.SetDefaultFont; under Mono the default font is kept by the current theme.
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            Assembly forms = typeof(Control).Assembly;
            object? theme = forms.GetType("System.Windows.Forms.ThemeEngine")?.GetProperty("Current", all)?.GetValue(null);
            forms.GetType("System.Windows.Forms.Theme")?.GetField("default_font", all)?.SetValue(theme, new Font("Segoe UI", 9F));
        }
    }
}
