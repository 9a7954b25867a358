/*
 * Each public method builds a path and an optional JSON body and passes them to Send, which reads
 * the reply as a ServiceResponse and turns transport or parse failures into Success = false. Calls
 * whose answer is the signed-in user go through SendUser, which updates CurrentUser and raises
 * OnCurrentUserUpdate. LoginAsync and RefreshLogin pass through StartSession, which stores the
 * token and then fetches users/me, so CurrentUser is set before the login call returns.
 * SessionToken and CurrentUser are shared state that every later call and the hub connection read.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using QtCNETAPI.Dtos.User;
using QtCNETAPI.Enums;
using QtCNETAPI.Models;
using QtCNETAPI.Schema;

namespace QtCNETAPI.Services.ApiService;

/// <summary>
/// The server's HTTP API over one HttpClient; the session token goes as a bearer header.
/// </summary>
public class ApiService(string apiUrl, LoggingService logger) : IApiService
{
    /// <summary>
    /// Web defaults use camelCase names and case-insensitive reading, so JSON fields such as
    /// success and data fill these properties.
    /// </summary>
    private static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);
    private readonly HttpClient _http = new();
    private readonly string _apiUrl = apiUrl.TrimEnd('/');

    /// <summary>
    /// Stays null until a users/me call succeeds after login; callers must not read it before then.
    /// </summary>
    public User CurrentUser { get; private set; } = null!;
    /// <summary>
    /// Also read by GatewayService's access token provider, so changing it changes what the hub
    /// sends on its next connect.
    /// </summary>
    public string? SessionToken { get; private set; }
    /// <summary>
    /// The empty delegate lets the event be raised without a null check.
    /// </summary>
    public event EventHandler OnCurrentUserUpdate = delegate { };

    public Task<ServiceResponse<string>> PingServerAsync() => Send<string>(HttpMethod.Get, "ping");

    public async Task<ServiceResponse<string>> LoginAsync(UserLoginDto login) => await StartSession(await Send<string>(HttpMethod.Post, "auth/login", login));

    /// <summary>
    /// Set first so the refresh request itself carries the old token as its bearer header.
    /// </summary>
    public async Task<ServiceResponse<string>> RefreshLogin(string token)
    {
        SessionToken = token;
        return await StartSession(await Send<string>(HttpMethod.Post, "auth/refresh"));
    }

    private async Task<ServiceResponse<string>> StartSession(ServiceResponse<string> res)
    {
        // A failed answer clears the token, so a rejected refresh also drops the old token.
        SessionToken = res.Success ? res.Data : null;
        if (!res.Success) return res;
        // Clearing it lets SendUser accept the users/me answer even when its Id differs from the
        // previous user's.
        CurrentUser = null!; // the session may be another user's
        var me = await SendUser(HttpMethod.Get, "users/me");
        // If users/me fails, the login is reported failed with that message, while SessionToken
        // keeps the new token.
        return me.Success ? res : new() { Success = false, Message = me.Message };
    }

    public Task<ServiceResponse<User>> RegisterAsync(UserDto user) => Send<User>(HttpMethod.Post, "auth/register", user);
    public Task<ServiceResponse<bool>> ResendVerificationEmail(string email) => Send<bool>(HttpMethod.Post, "auth/resend-verification", new { email });
    public Task<ServiceResponse<bool>> SendPasswordResetEmail(string email) => Send<bool>(HttpMethod.Post, "auth/request-password-reset", new { email });
    public Task<ServiceResponse<bool>> ResetPassword(UserPasswordResetDto reset) => Send<bool>(HttpMethod.Post, "auth/reset-password", reset);

    public Task<ServiceResponse<List<UserInformationDto>>> GetAllUsersAsync() => Send<List<UserInformationDto>>(HttpMethod.Get, "users");
    public Task<ServiceResponse<UserInformationDto>> GetUserInformationAsync(string id) => Send<UserInformationDto>(HttpMethod.Get, $"users/{id}");
    public Task<ServiceResponse<byte[]?>> GetUserProfilePic(string userId) => Send<byte[]?>(HttpMethod.Get, $"users/{userId}/pfp");

    public Task<ServiceResponse<string>> UpdateUserProfilePic(string filePath)
    {
        var form = new MultipartFormDataContent();
        // A missing or unreadable file fails here, before any request, as a Success = false
        // answer; the form field is "file" and carries only the file name, so C:\pics\me.png is
        // sent as me.png.
        try { form.Add(new ByteArrayContent(File.ReadAllBytes(filePath)), "file", Path.GetFileName(filePath)); }
        catch (Exception ex) { return Task.FromResult(new ServiceResponse<string> { Success = false, Message = ex.Message }); }
        // Passing content without a body makes Send send the multipart form unchanged.
        return Send<string>(HttpMethod.Post, "users/pfp", content: form);
    }

    public Task<ServiceResponse<User>> UpdateUserInformationAsync(UserUpdateInformationDto user) => SendUser(HttpMethod.Put, "users", user);
    public Task<ServiceResponse<string>> DeleteUserById(string id) => Send<string>(HttpMethod.Delete, $"users/{id}");

    public Task<ServiceResponse<List<Room>>> GetAllRoomsAsync() => Send<List<Room>>(HttpMethod.Get, "rooms");
    public Task<ServiceResponse<Room>> CreateRoomAsync(string name) => Send<Room>(HttpMethod.Post, "rooms", new { name });

    public Task<ServiceResponse<List<Contact>>> GetCurrentUserContacts() => Send<List<Contact>>(HttpMethod.Get, "contacts");
    public Task<ServiceResponse<Contact>> AddContactToCurrentUser(string userId) => Send<Contact>(HttpMethod.Post, $"contacts/{userId}");
    public Task<ServiceResponse<Contact>> AcceptContactRequest(string userId) => Send<Contact>(HttpMethod.Post, $"contacts/{userId}/accept");
    public Task<ServiceResponse<string>> RemoveContactFromCurrentUser(string userId) => Send<string>(HttpMethod.Delete, $"contacts/{userId}");

    /// <summary>
    /// Goes through SendUser, so the returned user with the new balance becomes CurrentUser.
    /// </summary>
    public Task<ServiceResponse<User>> AddCurrencyToCurrentUser(int amount, bool isSpinClaim = false) => SendUser(HttpMethod.Post, "currency", new { amount, isSpinClaim });
    public Task<ServiceResponse<int>> GetCurrentStockPrice() => Send<int>(HttpMethod.Get, "stock");
    public Task<ServiceResponse<User>> BuyStock(int amount) => SendUser(HttpMethod.Post, "stock/buy", new { amount });
    public Task<ServiceResponse<User>> SellStock(int amount) => SendUser(HttpMethod.Post, "stock/sell", new { amount });

    public Task<ServiceResponse<List<StoreItem>>> GetStoreItems() => Send<List<StoreItem>>(HttpMethod.Get, "store");
    public Task<ServiceResponse<StoreItem>> GetStoreItem(int id) => Send<StoreItem>(HttpMethod.Get, $"store/{id}");
    public Task<ServiceResponse<StoreItem?>> GetOwnedStoreItem(int id) => Send<StoreItem?>(HttpMethod.Get, $"store/{id}/owned");

    public async Task<ServiceResponse<bool>> BuyStoreItem(int id)
    {
        // Data here is only a bool, so CurrentUser cannot be updated from this answer.
        var res = await Send<bool>(HttpMethod.Post, $"store/{id}/buy");
        if (res.Success) await SendUser(HttpMethod.Get, "users/me"); // the price was taken from the user's currency
        // The purchase result is returned even if the users/me refresh failed.
        return res;
    }

    public Task<ServiceResponse<NumberGuessResult>> GuessRandomNumber(int guess) => Send<NumberGuessResult>(HttpMethod.Post, "games/guess", new { guess });

    /// <summary>
    /// A call whose Data is the signed-in user: CurrentUser takes it and OnCurrentUserUpdate is raised.
    /// </summary>
    private async Task<ServiceResponse<User>> SendUser(HttpMethod method, string path, object? body = null)
    {
        var res = await Send<User>(method, path, body);
        // A user with another Id, such as an update naming someone else, leaves CurrentUser alone;
        // a null CurrentUser accepts any user, which is how login sets it.
        if (res.Success && res.Data != null && (CurrentUser == null || res.Data.Id == CurrentUser.Id))
        {
            CurrentUser = res.Data;
            // Raised only after CurrentUser holds the new value, so handlers read the fresh user.
            OnCurrentUserUpdate(this, EventArgs.Empty);
        }
        return res;
    }

    /// <summary>
    /// Builds, sends and parses every request; it catches everything, so callers only ever get a
    /// ServiceResponse back.
    /// </summary>
    private async Task<ServiceResponse<T>> Send<T>(HttpMethod method, string path, object? body = null, HttpContent? content = null)
    {
        try
        {
            // A JSON body takes precedence over content, and with neither the request has no body;
            // disposing the request also disposes its content.
            using var request = new HttpRequestMessage(method, $"{_apiUrl}/{path}") { Content = body != null ? JsonContent.Create(body, options: Json) : content };
            if (SessionToken != null) request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", SessionToken);
            using var response = await _http.SendAsync(request);
            // The body is read for any status code, because error replies can also carry a
            // ServiceResponse with a message.
            string text = await response.Content.ReadAsStringAsync();
            ServiceResponse<T>? result = null;
            // Non-JSON text, such as an HTML error page, leaves result null instead of throwing.
            try { result = JsonSerializer.Deserialize<ServiceResponse<T>>(text, Json); } catch (JsonException) { }
            // Logs method, path, status code and the server's message, for example POST auth/login
            // with 401 and the refusal text.
            if (result == null || !result.Success) logger.LogString($"{method} {path}: {(int)response.StatusCode} {result?.Message}");
            // Without a parsable body the status becomes the message, so a 502 gives "The server
            // answered 502 Bad Gateway."
            return result ?? new() { Success = false, Message = $"The server answered {(int)response.StatusCode} {response.ReasonPhrase}." };
        }
        catch (Exception ex)
        {
            // Network errors, timeouts and malformed URLs all land here as a failed answer rather
            // than an exception.
            logger.LogString($"{method} {path} failed: {ex.Message}");
            return new() { Success = false, Message = $"Could not reach the server: {ex.Message}" };
        }
    }
}
