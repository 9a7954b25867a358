// Stand-in for the Windows credential vault wrapper (Meziantou.Framework.Win32.CredentialManager):
// these machines have no vault, so each credential is kept as a small file under the user's profile.
using System;
using System.IO;
using System.Text;

namespace Meziantou.Framework.Win32
{
    public enum CredentialPersistence
    {
        Session = 1,
        LocalMachine,
        Enterprise
    }

    public sealed class Credential
    {
        public Credential(string userName, string password)
        {
            UserName = userName;
            Password = password;
        }

        public string UserName { get; }
        public string Password { get; }
    }

    public static class CredentialManager
    {
        private static string PathFor(string applicationName)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".credentials");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, Convert.ToBase64String(Encoding.UTF8.GetBytes(applicationName)).Replace('/', '_'));
        }

        /// <summary>
        /// The comment and persistence arguments are ignored here, unlike the library, which saves
        /// both with the credential in the Windows credential store.
        /// </summary>
        public static void WriteCredential(string applicationName, string userName, string secret, string comment, CredentialPersistence persistence)
        {
            File.WriteAllLines(PathFor(applicationName), new[] { userName, secret });
        }

        public static Credential? ReadCredential(string applicationName)
        {
            string path = PathFor(applicationName);
            if (!File.Exists(path))
                return null;
            string[] lines = File.ReadAllLines(path);
            return lines.Length < 2 ? null : new Credential(lines[0], lines[1]);
        }

        public static void DeleteCredential(string applicationName)
        {
            File.Delete(PathFor(applicationName));
        }
    }
}
