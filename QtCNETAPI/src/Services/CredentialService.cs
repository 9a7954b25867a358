using Meziantou.Framework.Win32;

namespace QtCNETAPI.Services
{
    /// <summary>
    /// Keeps one access token per target name in the Windows Credential Manager. Every method picks
    /// the target the same way, so save, read and delete always hit the same entry.
    /// </summary>
    public class CredentialService
    {
        public CredentialService()
        {

        }
        public void SaveAccessToken(string username, string accessToken)
        {
            string serviceName = "QtC.NET";
            if (System.Diagnostics.Debugger.IsAttached)
            {
                serviceName = "QtC.NET.Development"; //the service name is different so that debugging is a lot easier on loading and saving the credential manager
            }
            // Saving again under the same target replaces the stored entry, so only the last
            // username is kept.
            CredentialManager.WriteCredential(serviceName, username, accessToken, "Access Token For User " + username + " On QtC.NET", CredentialPersistence.LocalMachine);
        }

        public void DeleteAccessToken()
        {
            string serviceName = "QtC.NET";
            if (System.Diagnostics.Debugger.IsAttached)
            {
                serviceName = "QtC.NET.Development"; //the service name is different so that debugging is a lot easier on loading and saving the credential manager
            }
            CredentialManager.DeleteCredential(serviceName);
        }
        public string? GetAccessToken()
        {
            string serviceName = "QtC.NET";
            if (System.Diagnostics.Debugger.IsAttached)
            {
                serviceName = "QtC.NET.Development"; //the service name is different so that debugging is a lot easier on loading and saving the credential manager
            }
            // A missing entry comes back as null here, and the method returns null rather than
            // throwing.
            var credential = CredentialManager.ReadCredential(serviceName);
            if (credential == null)
            {
                return null;
            }
            return credential.Password;
        }
    }
}
