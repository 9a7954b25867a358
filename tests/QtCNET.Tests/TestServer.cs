/*
 * Gives tests one way to reach the server and get signed-in users. SignUpAsync first awaits
 * AdminAsync so the admin account exists, then RegisterAndSignIn registers, reads the mail sent to
 * that address, requests the first URL in it and logs in.
 */
using System.Net.Http;
using System.Text.RegularExpressions;
using QtCNETAPI.Dtos.User;
using QtCNETAPI.Services;
using QtCNETAPI.Services.ApiService;

namespace QtCNET.Tests;

/// <summary>
/// The running stand-in server the tests talk to, and its mail folder (one text file per mail,
/// named "{time}_{email}.txt").
/// </summary>
public static class TestServer
{
    public static string Url => Environment.GetEnvironmentVariable("QTC_SERVER_URL") ?? "http://localhost:5268";
    public static string MailFolder => Environment.GetEnvironmentVariable("QTC_MAIL_DIR") ?? Path.Combine(RepoRoot(), "stubs/Server/data/mail");
    public static readonly LoggingService Logger = new();
    private static Task<ApiService>? _admin;

    private static string RepoRoot()
    {
        var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (dir != null && !File.Exists(Path.Combine(dir.FullName, "QtCNET.slnx"))) dir = dir.Parent;
        return dir?.FullName ?? ".";
    }

    public static string ReadMail(string email) =>
        File.ReadAllText(Directory.GetFiles(MailFolder, $"*_{email}.txt").OrderBy(f => f, StringComparer.Ordinal).Last());

    /// <summary>
    /// Registers a unique user, follows the mailed verification link and signs in.
    /// </summary>
    public static async Task<(ApiService api, string email, string password)> SignUpAsync(string name)
    {
        await AdminAsync(); // the admin must be the server's first account
        // Six hex characters of a new GUID make each user distinct, e.g. "bob" becomes "bob" plus
        // six characters.
        string user = name + Guid.NewGuid().ToString("N").Substring(0, 6), email = $"{user}@example.test", password = "Pass-" + user;
        return (await RegisterAndSignIn(user, email, password), email, password);
    }

    /// <summary>
    /// ??= stores the first task, so all callers share one admin registration, and a failed task
    /// stays stored.
    /// </summary>
    public static Task<ApiService> AdminAsync() => _admin ??= RegisterAndSignIn("admin", "admin@example.test", "Admin-Pass1");

    private static async Task<ApiService> RegisterAndSignIn(string user, string email, string password)
    {
        var api = new ApiService(Url + "/api", Logger);
        // When registration fails, the mail step is skipped and sign-in is still tried.
        if ((await api.RegisterAsync(new UserDto { Username = user, Email = email, Password = password, DateOfBirth = new DateTime(2000, 1, 1) })).Success)
        {
            string link = Regex.Match(ReadMail(email), @"https?://\S+").Value;
            using var http = new HttpClient();
            (await http.GetAsync(link)).EnsureSuccessStatusCode();
        }
        var login = await api.LoginAsync(new UserLoginDto { Email = email, Password = password });
        if (!login.Success) throw new InvalidOperationException("Sign-in failed: " + login.Message);
        return api;
    }
}
