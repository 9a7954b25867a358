/*
 * Checks an update server for a newer client and installs it on request. CheckForUpdatesAsync
 * fetches clientinfo.json relative to the update URL and compares its version with the built-in
 * assembly version. When the remote version is newer, it asks the user to update; for a mandatory
 * update, declining or a failed update ends the process. UpdateAsync downloads the named client
 * file, keeps the old one as a .bak, starts the new file and exits. Network and JSON errors during
 * the check are ignored so startup continues, and the whole check is skipped while a debugger is
 * attached.
 */
using qtc_net_client_2.ClientModel;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;
using qtc_net_client_2.Properties;

namespace qtc_net_client_2.Services
{
    public class UpdateService(string updateUrl)
    {
        public async Task CheckForUpdatesAsync()
        {
            if (Debugger.IsAttached)
                return;

            HttpClient httpClient = new HttpClient() { BaseAddress = new Uri(updateUrl) };

            try
            {
                var updateInfo = await httpClient.GetFromJsonAsync<ClientUpdateInfo>("clientinfo.json");
                if (updateInfo != null)
                {
                    var version = Version.Parse(updateInfo.Version);
                    // The comparison is local against remote: local 2.0.1 and remote 2.1.0 give a
                    // negative result and prompt the user. Equal versions give zero and fall
                    // through without doing anything.
                    var compareResult = Version.Parse(Resources.AssemblyVersion).CompareTo(version);

                    if (compareResult > 0)
                        return;

                    else if (compareResult < 0)
                    {
                        if (!updateInfo.IsUpdateMandatory)
                        {
                            var dialogResult = MessageBox.Show($"An Update For QtC.NET Is Available. You Can View The Changelog At {updateInfo.DownloadUrl}. Do You Want To Update Now?", "Update Available", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                            if (dialogResult == DialogResult.Yes)
                            {
                                await UpdateAsync(updateInfo);
                            }
                        }
                        else
                        {
                            var dialogResult = MessageBox.Show($"Your QtC.NET Client Is Not Up To Date. Using This Version Of The Client With The Current Version Of The Server Could Lead To Data Loss.\nYou Can View The Changelog At {updateInfo.DownloadUrl}. Do You Want To Update Now?", "Update Required", MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                            if(dialogResult == DialogResult.Yes)
                            {
                                // UpdateAsync returns only when the update failed.
                                await UpdateAsync(updateInfo);
                            }
                            // Reached when the user declines the mandatory update or UpdateAsync
                            // came back after a failure.
                            Environment.Exit(1);
                        }
                    }
                }
            }
            catch (HttpRequestException)
            {
            }
            catch (JsonException)
            {
            }
        }

        private async Task UpdateAsync(ClientUpdateInfo updateInfo)
        {
            // Path.GetFileName strips directory parts, so a name such as "sub/client.exe" is
            // rejected. The file operations below then stay in the current directory.
            if (string.IsNullOrWhiteSpace(updateInfo.ClientFileName) || Path.GetFileName(updateInfo.ClientFileName) != updateInfo.ClientFileName)
            {
                MessageBox.Show("Update Failed. The Update Information Names An Invalid Client File.", "Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            HttpClient client = new HttpClient();
            client.BaseAddress = new Uri(updateUrl);

            try
            {
                // An older backup is removed first because File.Move throws when the destination
                // already exists.
                if (File.Exists($"./{updateInfo.ClientFileName}.bak"))
                {
                    File.Delete($"./{updateInfo.ClientFileName}.bak");
                }
                // The download is asked for first, so a failed one leaves the client in place.
                var stm = await client.GetStreamAsync(updateInfo.ClientFileName);
                // The destination lacks the "./" prefix but resolves against the same current
                // directory.
                File.Move($"./{updateInfo.ClientFileName}", $"{updateInfo.ClientFileName}.bak");

                // FileMode.Create overwrites any file already at the client's name.
                using (FileStream fs = new FileStream($"./{updateInfo.ClientFileName}", FileMode.Create))
                {
                    stm.CopyTo(fs);
                    fs.Dispose();
                }
                stm.Dispose();
                // The new client starts in the same working directory, and this process exits so
                // it can take over.
                Process process = new Process()
                {
                    StartInfo = new ProcessStartInfo()
                    {
                        FileName = $"./{updateInfo.ClientFileName}",
                        WorkingDirectory = Environment.CurrentDirectory
                    }
                };
                process.Start();
                Environment.Exit(0);
            }
            catch (HttpRequestException e)
            {
                // After either message the method returns, and the caller decides whether to exit.
                MessageBox.Show($"Update Failed. Please Check Your Internet Connection.\n{e.Message}", "Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch(UnauthorizedAccessException e)
            {
                MessageBox.Show($"Update Failed. Permissions In Client Folder Are Wrong.\n{e.Message}", "Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
