// Stand-in for the chat server's HTTP API under /api (accounts, users, rooms, contacts, currency, stock
// market, store, guess the number), the store's images at /store and the client update files at /updates.
// Mails are not sent: each is written to {dataFolder}/mail/{time}_{address}.txt and printed.
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text.Json;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.FileProviders;

namespace QtCNETServer;

public static class Api
{
    private record Reply(object? Data, bool Success, string Message);
    private record Credentials(string Email, string Password, bool RememberMe);
    private record NewUser(string Username, string Email, string Password, DateTime DateOfBirth);
    private record EmailBody(string Email);
    private record ResetBody(string Token, string Password);
    private record UserUpdate(string Id, string Username, string Bio, DateTime DateOfBirth, int ProfileCosmeticId);
    private record NameBody(string Name);
    private record CurrencyBody(int Amount, bool IsSpinClaim);
    private record AmountBody(int Amount);
    private record GuessBody(int Guess);
    private record Item(int Id, string Name, string Description, int Type, int Price);

    private static IResult Ok(object? data) => Results.Json(new Reply(data, true, ""));
    // No "data" in a refusal: a client whose Data is a bool, a number or an enum cannot take null.
    private static IResult Fail(string message, int status = 400) => Results.Json(new { Success = false, Message = message }, statusCode: status);
    private static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
    private static string Hash(string password, string salt) =>
        Convert.ToBase64String(Rfc2898DeriveBytes.Pbkdf2(password, Convert.FromBase64String(salt), 100_000, HashAlgorithmName.SHA256, 32));

    /// <summary>
    /// The price for the current minute: a wave between 10 and 210 with a 90-minute period.
    /// </summary>
    public static int StockPrice() => 110 + (int)Math.Round(100 * Math.Sin(DateTime.UtcNow.Ticks / TimeSpan.TicksPerMinute * 2 * Math.PI / 90));

    public static void MapApi(this WebApplication app, Store store, string dataFolder)
    {
        var hub = app.Services.GetRequiredService<IHubContext<ChatHub>>();
        string storeDir = Path.Combine(AppContext.BaseDirectory, "store");
        // The project's own updates folder, whether the server runs from the project folder or from bin/Debug/net10.0.
        string updatesDir = new[] { app.Environment.ContentRootPath, Path.Combine(AppContext.BaseDirectory, "../../..") }
            .Select(d => Path.GetFullPath(Path.Combine(d, "updates"))).FirstOrDefault(Directory.Exists) ?? Path.Combine(app.Environment.ContentRootPath, "updates");
        var items = JsonSerializer.Deserialize<List<Item>>(File.ReadAllText(Path.Combine(storeDir, "items.json")), JsonSerializerOptions.Web)!;
        app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(storeDir), RequestPath = "/store" });
        Directory.CreateDirectory(updatesDir);
        app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(updatesDir), RequestPath = "/updates", ServeUnknownFileTypes = true });

        string pfpDir = Path.Combine(dataFolder, "pfp"), mailDir = Path.Combine(dataFolder, "mail");
        Directory.CreateDirectory(pfpDir);
        Directory.CreateDirectory(mailDir);
        void Mail(string to, string subject, string body)
        {
            string text = $"To: {to}\nSubject: {subject}\n\n{body}\n";
            File.WriteAllText(Path.Combine(mailDir, $"{DateTime.UtcNow:yyyyMMddHHmmssfffffff}_{to}.txt"), text);
            Console.WriteLine($"--- mail ---\n{text}");
        }
        void MailVerification(HttpRequest req, Account a) =>
            Mail(a.Email, "Verify your email address", $"Hello {a.Username},\nopen this link to verify your email address:\n{req.Scheme}://{req.Host}/api/auth/verify?token={a.VerifyToken}");
        // Runs a change under the store's lock and saves it.
        IResult Change(Func<IResult> change)
        {
            lock (store) { var result = change(); store.Save(); return result; }
        }
        Account Me(HttpContext c) => store.Find(c.User.FindFirstValue(ClaimTypes.NameIdentifier)!)!;
        object WithUrls(Item i, HttpRequest req) => new
        {
            i.Id, i.Name, i.Description, i.Type, i.Price,
            ThumbnailUrl = $"{req.Scheme}://{req.Host}/store/{i.Id}/thumbnail.png",
            AssetUrl = $"{req.Scheme}://{req.Host}/store/{i.Id}/asset.png"
        };

        var api = app.MapGroup("/api");
        api.MapGet("/ping", () => Ok("Pong"));

        // Accounts
        api.MapPost("/auth/register", (NewUser u, HttpRequest req) => Change(() =>
        {
            if (string.IsNullOrWhiteSpace(u.Username) || string.IsNullOrEmpty(u.Password) || !u.Email.Contains('@') || u.Email.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return Fail("A username, a valid email address and a password are needed.");
            if (store.Accounts.Any(a => a.Email.Equals(u.Email, StringComparison.OrdinalIgnoreCase))) return Fail("That email address is already registered.");
            if (store.Accounts.Any(a => a.Username.Equals(u.Username, StringComparison.OrdinalIgnoreCase))) return Fail("That username is taken.");
            string salt = Convert.ToBase64String(RandomNumberGenerator.GetBytes(16));
            var account = new Account
            {
                Username = u.Username.Trim(), Email = u.Email.Trim(), Salt = salt, PasswordHash = Hash(u.Password, salt), DateOfBirth = u.DateOfBirth,
                VerifyToken = NewToken(), Role = store.Accounts.Count == 0 ? "Admin" : "User"
            };
            store.Accounts.Add(account);
            MailVerification(req, account);
            hub.Clients.All.SendAsync("RefreshUserLists");
            return Ok(account.ToUser());
        }));
        api.MapGet("/auth/verify", (string token) => Change(() =>
        {
            var account = store.Accounts.FirstOrDefault(a => a.VerifyToken != null && a.VerifyToken == token);
            if (account == null) return Results.BadRequest("This verification link is not valid.");
            account.Verified = true;
            account.VerifyToken = null;
            return Results.Text("Your email address is verified. You can sign in now.");
        }));
        api.MapPost("/auth/resend-verification", (EmailBody b, HttpRequest req) => Change(() =>
        {
            var account = store.Accounts.FirstOrDefault(a => a.Email.Equals(b.Email, StringComparison.OrdinalIgnoreCase));
            if (account == null) return Fail("No account uses that email address.");
            if (account.Verified) return Fail("That email address is already verified.");
            account.VerifyToken = NewToken();
            MailVerification(req, account);
            return Ok(true);
        }));
        api.MapPost("/auth/login", (Credentials c) => Change(() =>
        {
            var account = store.Accounts.FirstOrDefault(a => a.Email.Equals(c.Email, StringComparison.OrdinalIgnoreCase));
            if (account == null || !CryptographicOperations.FixedTimeEquals(Convert.FromBase64String(account.PasswordHash), Convert.FromBase64String(Hash(c.Password, account.Salt))))
                return Fail("Wrong email or password.", 401);
            if (!account.Verified) return Fail("Your email address is not verified yet. Open the link in the verification email first.", 403);
            var session = new Session { Token = NewToken(), UserId = account.Id, Expires = DateTime.UtcNow.AddDays(c.RememberMe ? 30 : 1) };
            store.Sessions.RemoveAll(s => s.Expires < DateTime.UtcNow);
            store.Sessions.Add(session);
            account.LastLogin = DateTime.UtcNow;
            account.Status = 1; // a sign-in comes online
            return Ok(session.Token);
        }));
        api.MapPost("/auth/request-password-reset", (EmailBody b) => Change(() =>
        {
            var account = store.Accounts.FirstOrDefault(a => a.Email.Equals(b.Email, StringComparison.OrdinalIgnoreCase));
            if (account == null) return Fail("No account uses that email address.");
            account.ResetToken = NewToken();
            Mail(account.Email, "Password reset", $"Hello {account.Username},\nyour password reset token: {account.ResetToken}");
            return Ok(true);
        }));
        api.MapPost("/auth/reset-password", (ResetBody b) => Change(() =>
        {
            var account = store.Accounts.FirstOrDefault(a => a.ResetToken != null && a.ResetToken == b.Token);
            if (account == null) return Fail("The password reset token is not valid.");
            if (string.IsNullOrEmpty(b.Password)) return Fail("A new password is needed.");
            account.PasswordHash = Hash(b.Password, account.Salt);
            account.ResetToken = null;
            return Ok(true);
        }));

        // Everything below needs a signed-in user.
        var user = api.MapGroup("").AddEndpointFilter(async (ctx, next) =>
            ctx.HttpContext.User.Identity?.IsAuthenticated == true ? await next(ctx) : Fail("You are not signed in.", 401));
        user.MapPost("/auth/refresh", (HttpContext c) => Change(() =>
        {
            Me(c).Status = 1;
            return Ok(c.Request.Headers.Authorization.ToString()[7..]);
        }));

        // Users
        user.MapGet("/users/me", (HttpContext c) => Ok(Me(c).ToUser()));
        user.MapGet("/users", () => { lock (store) return Ok(store.Accounts.Select(a => a.ToInformation()).ToList()); });
        user.MapGet("/users/{id}", (string id) => store.Find(id) is { } a ? Ok(a.ToInformation()) : Fail("No such user.", 404));
        user.MapGet("/users/{id}/pfp", (string id) =>
            File.Exists(Path.Combine(pfpDir, Path.GetFileName(id))) ? Ok(File.ReadAllBytes(Path.Combine(pfpDir, Path.GetFileName(id)))) : Fail("This user has no profile picture.", 404));
        user.MapPost("/users/pfp", async (HttpContext c) =>
        {
            var file = c.Request.HasFormContentType ? (await c.Request.ReadFormAsync()).Files.FirstOrDefault() : null;
            if (file == null) return Fail("No picture was sent.");
            await using (var stream = File.Create(Path.Combine(pfpDir, Me(c).Id))) await file.CopyToAsync(stream);
            await hub.Clients.All.SendAsync("RefreshUserLists");
            return Ok("Profile picture updated.");
        });
        user.MapPut("/users", (UserUpdate u, HttpContext c) => Change(() =>
        {
            var me = Me(c);
            var target = store.Find(u.Id);
            if (target == null) return Fail("No such user.", 404);
            if (target != me && me.Role != "Admin") return Fail("You can only change your own profile.", 403);
            if (u.ProfileCosmeticId != 0 && !target.OwnedItems.Contains(u.ProfileCosmeticId)) return Fail("You do not own that item.");
            if (string.IsNullOrWhiteSpace(u.Username)) return Fail("A username is needed.");
            if (store.Accounts.Any(a => a != target && a.Username.Equals(u.Username.Trim(), StringComparison.OrdinalIgnoreCase))) return Fail("That username is taken.");
            (target.Username, target.Bio, target.DateOfBirth, target.ActiveProfileCosmetic) = (u.Username.Trim(), u.Bio ?? "", u.DateOfBirth, u.ProfileCosmeticId);
            hub.Clients.All.SendAsync("RefreshUserLists");
            return Ok(target.ToUser());
        }));
        user.MapDelete("/users/{id}", (string id, HttpContext c) => Change(() =>
        {
            if (Me(c).Role != "Admin") return Fail("Only an admin can delete users.", 403);
            if (store.Accounts.RemoveAll(a => a.Id == id) == 0) return Fail("No such user.", 404);
            store.Sessions.RemoveAll(s => s.UserId == id);
            store.Contacts.RemoveAll(r => r.OwnerId == id || r.UserId == id);
            File.Delete(Path.Combine(pfpDir, Path.GetFileName(id)));
            hub.Clients.User(id).SendAsync("ForceSignOut");
            hub.Clients.All.SendAsync("RefreshUserLists");
            return Ok("User deleted.");
        }));

        // Rooms
        user.MapGet("/rooms", () => { lock (store) return Ok(store.Rooms.ToList()); });
        user.MapPost("/rooms", (NameBody b, HttpContext c) => Change(() =>
        {
            if (Me(c).Role != "Admin") return Fail("Only an admin can create rooms.", 403);
            if (string.IsNullOrWhiteSpace(b.Name)) return Fail("A room name is needed.");
            var room = new RoomRecord { Name = b.Name.Trim() };
            store.Rooms.Add(room);
            hub.Clients.All.SendAsync("RefreshRoomList");
            return Ok(room);
        }));

        // Contacts: one record per pair, the owner being the one who asked.
        ContactRecord? Between(string a, string b) => store.Contacts.FirstOrDefault(r => (r.OwnerId == a && r.UserId == b) || (r.OwnerId == b && r.UserId == a));
        IResult ContactChanged(ContactRecord r, object? data)
        {
            hub.Clients.Users(r.OwnerId, r.UserId).SendAsync("RefreshContactsList");
            return Ok(data);
        }
        user.MapGet("/contacts", (HttpContext c) => { lock (store) { string me = Me(c).Id; return Ok(store.Contacts.Where(r => r.OwnerId == me || r.UserId == me).ToList()); } });
        user.MapPost("/contacts/{id}", (string id, HttpContext c) => Change(() =>
        {
            string me = Me(c).Id;
            if (id == me || store.Find(id) == null) return Fail("No such user.", 404);
            if (Between(me, id) != null) return Fail("You already have a contact or request with this user.");
            var record = new ContactRecord { OwnerId = me, UserId = id, OwnerStatus = 1, UserStatus = 0 };
            store.Contacts.Add(record);
            return ContactChanged(record, record);
        }));
        user.MapPost("/contacts/{id}/accept", (string id, HttpContext c) => Change(() =>
        {
            var record = store.Contacts.FirstOrDefault(r => r.OwnerId == id && r.UserId == Me(c).Id && r.UserStatus == 0);
            if (record == null) return Fail("This user has no request waiting for you.", 404);
            record.OwnerStatus = record.UserStatus = 2;
            return ContactChanged(record, record);
        }));
        user.MapDelete("/contacts/{id}", (string id, HttpContext c) => Change(() =>
        {
            var record = Between(Me(c).Id, id);
            if (record == null) return Fail("You have no contact with this user.", 404);
            store.Contacts.Remove(record);
            return ContactChanged(record, "Contact removed.");
        }));

        // Currency and the stock market
        user.MapPost("/currency", (CurrencyBody b, HttpContext c) => Change(() =>
        {
            var me = Me(c);
            if (b.IsSpinClaim)
            {
                if (me.LastCurrencySpin != default && DateTime.UtcNow < me.LastCurrencySpin) return Fail($"You already claimed your daily spin. The next one is at {me.LastCurrencySpin:u}.");
                me.LastCurrencySpin = DateTime.UtcNow.AddHours(24); // the time the next claim is allowed
            }
            me.CurrencyAmount += b.Amount;
            return Ok(me.ToUser());
        }));
        user.MapGet("/stock", () => Ok(StockPrice()));
        user.MapPost("/stock/buy", (AmountBody b, HttpContext c) => Change(() =>
        {
            var me = Me(c);
            int cost = StockPrice() * b.Amount;
            if (b.Amount <= 0 || cost > me.CurrencyAmount) return Fail("You do not have enough currency for that many stocks.");
            (me.CurrencyAmount, me.StockAmount) = (me.CurrencyAmount - cost, me.StockAmount + b.Amount);
            return Ok(me.ToUser());
        }));
        user.MapPost("/stock/sell", (AmountBody b, HttpContext c) => Change(() =>
        {
            var me = Me(c);
            if (b.Amount <= 0 || b.Amount > me.StockAmount) return Fail("You do not have that many stocks.");
            (me.CurrencyAmount, me.StockAmount) = (me.CurrencyAmount + StockPrice() * b.Amount, me.StockAmount - b.Amount);
            return Ok(me.ToUser());
        }));

        // Store
        user.MapGet("/store", (HttpRequest req) => Ok(items.Select(i => WithUrls(i, req)).ToList()));
        user.MapGet("/store/{id:int}", (int id, HttpRequest req) => items.FirstOrDefault(i => i.Id == id) is { } i ? Ok(WithUrls(i, req)) : Fail("No such item.", 404));
        user.MapGet("/store/{id:int}/owned", (int id, HttpContext c) =>
            Ok(items.FirstOrDefault(i => i.Id == id && Me(c).OwnedItems.Contains(id)) is { } i ? WithUrls(i, c.Request) : null));
        user.MapPost("/store/{id:int}/buy", (int id, HttpContext c) => Change(() =>
        {
            var me = Me(c);
            var item = items.FirstOrDefault(i => i.Id == id);
            if (item == null) return Fail("No such item.", 404);
            if (me.OwnedItems.Contains(id)) return Fail("You already own this item.");
            if (me.CurrencyAmount < item.Price) return Fail("You do not have enough currency for this item.");
            me.CurrencyAmount -= item.Price;
            me.OwnedItems.Add(id);
            return Ok(true);
        }));

        // Guess the number: Higher means the secret number is higher than the guess.
        user.MapPost("/games/guess", (GuessBody b, HttpContext c) => Change(() =>
        {
            var me = Me(c);
            if (me.NumberToGuess == 0) me.NumberToGuess = Random.Shared.Next(1, 101);
            if (b.Guess != me.NumberToGuess) return Ok(me.NumberToGuess > b.Guess ? 0 : 1); // NumberGuessResult.Higher / Lower
            me.NumberToGuess = Random.Shared.Next(1, 101);
            return Ok(2); // NumberGuessResult.Correct
        }));
    }
}
