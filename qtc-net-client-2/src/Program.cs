/*
 * Starts the chat client. It loads config.json from the working directory, or writes one from the
 * defaults when the file is missing or unreadable, and derives the API and chat gateway addresses
 * from the configured server URL. It stops with exit code 1 if the server does not answer a ping,
 * then runs the update check and shows the main form. When that form closes, it releases the
 * gateway and then the logger. The order matters: the services need the final ServerUrl, and the
 * ping and update check finish before any window opens.
 */
using qtc_net_client_2.ClientModel;
using QtCNETAPI.Models;
using QtCNETAPI.Services;
using QtCNETAPI.Services.ApiService;
using QtCNETAPI.Services.GatewayService;
using System;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace qtc_net_client_2
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            LoggingService logger = new LoggingService();
            Config clientConfig = new Config();

            if (Debugger.IsAttached)
            {
                // This localhost default lasts only while no config.json exists. It is then
                // written into the new file, whereas an existing file replaces the whole config
                // object and overrides it.
                clientConfig.ServerUrl = "http://localhost:5268";
            }

            if (!File.Exists("./config.json"))
            {
                JsonSerializerOptions opts = new JsonSerializerOptions() { WriteIndented = true };
                string configJson = JsonSerializer.Serialize(clientConfig, opts);
                
                File.WriteAllText("./config.json", configJson);
            }
            else
            {
                try
                {
                    // A file holding the JSON literal null deserializes to null, so the defaults
                    // are kept and the file is not rewritten.
                    Config? c = JsonSerializer.Deserialize<Config>(File.ReadAllText("./config.json"));
                    if (c != null)
                    {
                        clientConfig = c;
                    }
                }
                catch(System.Text.Json.JsonException)
                {
                    // Malformed JSON is overwritten with the current defaults, so the unreadable
                    // file's contents are lost.
                    JsonSerializerOptions opts = new JsonSerializerOptions() { WriteIndented = true };
                    string configJson = JsonSerializer.Serialize(clientConfig, opts);

                    File.WriteAllText("./config.json", configJson);
                }
            }

            IApiService apiService = new QtCNETAPI.Services.ApiService.ApiService($"{clientConfig.ServerUrl}/api", logger);
            IGatewayService gateway = new GatewayService($"{clientConfig.ServerUrl}/chat", apiService, logger);

            // Main is synchronous, so the ping is awaited by blocking this thread before any
            // window or message loop exists.
            ServiceResponse<string> pingResponse = apiService.PingServerAsync().GetAwaiter().GetResult();
            if (!pingResponse.Success)
            {
                MessageBox.Show("The Server Specified In The Config Could Not Be Reached.\nCheck The URL Specified, Otherwise Contact The Server Admin.", "Uh Oh.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }

            var updateService = new Services.UpdateService(clientConfig.UpdateUrl);
            // Under Mono a message box is a form, which would tie the update check's awaits to this
            // thread, where no message loop runs yet.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            updateService.CheckForUpdatesAsync().GetAwaiter().GetResult();
            WindowsFormsSynchronizationContext.AutoInstall = true;

            // To customize application configuration such as set high DPI settings or default font,
            // see https://aka.ms/applicationconfiguration.
            ApplicationConfiguration.Initialize();
            // Run blocks until the main form closes. The gateway is disposed before the logger it
            // was given.
            Application.Run(new Main(apiService, gateway, clientConfig, logger));
            gateway.DisposeAsync().GetAwaiter().GetResult();
            logger.Dispose();
            // Exiting explicitly ends the process even if other foreground threads are still
            // running.
            Environment.Exit(0);
        }
    }
}
