using System.Net.Http;
using System.Text.RegularExpressions;
using QtCNETAPI.Dtos.User;
using QtCNETAPI.Enums;
using QtCNETAPI.Models;
using QtCNETAPI.Services.ApiService;
using Xunit;

namespace QtCNET.Tests;

/// <summary>
/// ApiService against the running stand-in server.
/// </summary>
public class ApiServiceTests
{
    private static ApiService NewApi() => new(TestServer.Url + "/api", TestServer.Logger);

    [Fact]
    public async Task SignIn_SetsUserAndToken_WhichRefreshLoginAccepts()
    {
        var (api, email, password) = await TestServer.SignUpAsync("signin");
        Assert.StartsWith("signin", api.CurrentUser.Username);
        Assert.False(string.IsNullOrEmpty(api.SessionToken));

        var again = NewApi();
        Assert.True((await again.RefreshLogin(api.SessionToken!)).Success);
        Assert.Equal(api.CurrentUser.Id, again.CurrentUser.Id);

        var wrong = await NewApi().LoginAsync(new UserLoginDto { Email = email, Password = password + "x" });
        Assert.False(wrong.Success);
        Assert.Equal("Wrong email or password.", wrong.Message);
        Assert.False((await NewApi().RefreshLogin("not-a-token")).Success);
    }

    [Fact]
    public async Task UnreachableServer_GivesFailureNotException()
    {
        var res = await new ApiService("http://localhost:1/api", TestServer.Logger).PingServerAsync();
        Assert.False(res.Success);
        Assert.NotEmpty(res.Message);
    }

    [Fact]
    public void Logger_TakesLinesFromSeveralThreadsAtOnce()
    {
        // One logger serves the API, the gateway and the client, whose hub events come on pool threads.
        Parallel.For(0, 8, _ => { for (int i = 0; i < 20000; i++) TestServer.Logger.LogString("line " + i); });
    }

    [Fact]
    public async Task SignIn_RefusedUntilVerified_ResentLinkVerifies()
    {
        await TestServer.AdminAsync();
        var api = NewApi();
        string email = $"unverified{Guid.NewGuid():N}@example.test";
        Assert.True((await api.RegisterAsync(new UserDto { Username = "u" + Guid.NewGuid().ToString("N").Substring(0, 8), Email = email, Password = "pw-123" })).Success);
        var login = new UserLoginDto { Email = email, Password = "pw-123" };
        var refused = await api.LoginAsync(login);
        Assert.False(refused.Success);
        Assert.Contains("verif", refused.Message);

        string firstMail = TestServer.ReadMail(email);
        Assert.True((await api.ResendVerificationEmail(email)).Success);
        string mail = TestServer.ReadMail(email);
        Assert.NotEqual(firstMail, mail);
        using (var http = new HttpClient())
            (await http.GetAsync(Regex.Match(mail, @"https?://\S+").Value)).EnsureSuccessStatusCode();
        Assert.True((await api.LoginAsync(login)).Success);
        Assert.False((await api.ResendVerificationEmail(email)).Success);
    }

    [Fact]
    public async Task PasswordReset_WorksOnlyWithTheMailedToken()
    {
        var (_, email, password) = await TestServer.SignUpAsync("reset");
        var api = NewApi();
        Assert.True((await api.SendPasswordResetEmail(email)).Success);
        string token = Regex.Match(TestServer.ReadMail(email), @"token: (\S+)").Groups[1].Value;

        var wrong = await api.ResetPassword(new UserPasswordResetDto { Token = "wrong", Password = "new-pass" });
        Assert.False(wrong.Success);
        Assert.Equal("The password reset token is not valid.", wrong.Message);
        Assert.True((await api.ResetPassword(new UserPasswordResetDto { Token = token, Password = "new-pass" })).Success);
        Assert.False((await api.LoginAsync(new UserLoginDto { Email = email, Password = password })).Success);
        Assert.True((await api.LoginAsync(new UserLoginDto { Email = email, Password = "new-pass" })).Success);
        Assert.False((await api.ResetPassword(new UserPasswordResetDto { Token = token, Password = "again" })).Success);
    }

    [Fact]
    public async Task StorePurchase_ChecksCurrencyAndOwnership_CosmeticMustBeOwned()
    {
        var (api, _, _) = await TestServer.SignUpAsync("shopper");
        var item = (await api.GetStoreItems()).Data!.OrderBy(i => i.Price).First();
        Assert.Equal(StoreItemType.ProfileCosmetic, item.Type);
        Assert.Equal("You do not have enough currency for this item.", (await api.BuyStoreItem(item.Id)).Message);
        Assert.Equal(0, api.CurrentUser.CurrencyAmount);

        await api.AddCurrencyToCurrentUser(item.Price + 5);
        Assert.Null((await api.GetOwnedStoreItem(item.Id)).Data);
        Assert.True((await api.BuyStoreItem(item.Id)).Success);
        Assert.Equal(5, api.CurrentUser.CurrencyAmount);
        Assert.Equal(item.Id, (await api.GetOwnedStoreItem(item.Id)).Data!.Id);
        Assert.False((await api.BuyStoreItem(item.Id)).Success);

        var update = new UserUpdateInformationDto { Id = api.CurrentUser.Id, Username = api.CurrentUser.Username, Bio = "hi", ProfileCosmeticId = item.Id + 1 };
        Assert.False((await api.UpdateUserInformationAsync(update)).Success);
        update.ProfileCosmeticId = item.Id;
        Assert.True((await api.UpdateUserInformationAsync(update)).Success);
        Assert.Equal(item.Id, api.CurrentUser.ActiveProfileCosmetic);
        using var http = new HttpClient();
        Assert.True((await http.GetAsync(item.AssetUrl)).IsSuccessStatusCode);
    }

    [Fact]
    public async Task SpinClaim_AllowedOnceADay()
    {
        var (api, _, _) = await TestServer.SignUpAsync("spinner");
        int updates = 0;
        api.OnCurrentUserUpdate += (_, _) => updates++;
        Assert.True((await api.AddCurrencyToCurrentUser(10, true)).Success);
        Assert.Equal(10, api.CurrentUser.CurrencyAmount);
        Assert.Equal(1, updates);
        // What Main checks to offer the spin again.
        Assert.False(DateTime.UtcNow > api.CurrentUser.LastCurrencySpin.ToUniversalTime() || api.CurrentUser.LastCurrencySpin == new DateTime());

        var second = await api.AddCurrencyToCurrentUser(10, true);
        Assert.False(second.Success);
        Assert.NotEmpty(second.Message);
        Assert.Equal(10, api.CurrentUser.CurrencyAmount);
        Assert.True((await api.AddCurrencyToCurrentUser(5)).Success);
    }

    [Fact]
    public async Task ContactRequest_SeenFromBothSides_ThenAcceptedAndRemoved()
    {
        var (a, _, _) = await TestServer.SignUpAsync("asker");
        var (b, _, _) = await TestServer.SignUpAsync("asked");
        Assert.True((await a.AddContactToCurrentUser(b.CurrentUser.Id)).Success);
        Assert.False((await b.AddContactToCurrentUser(a.CurrentUser.Id)).Success);

        var seenByA = Assert.Single((await a.GetCurrentUserContacts()).Data!);
        var seenByB = Assert.Single((await b.GetCurrentUserContacts()).Data!);
        Assert.Equal(seenByA.Id, seenByB.Id);
        Assert.Equal((a.CurrentUser.Id, b.CurrentUser.Id), (seenByB.OwnerId, seenByB.UserId));
        Assert.Equal((Contact.ContactStatus.Requested, Contact.ContactStatus.Pending), (seenByB.OwnerStatus, seenByB.UserStatus));

        Assert.False((await a.AcceptContactRequest(b.CurrentUser.Id)).Success);
        var accepted = (await b.AcceptContactRequest(a.CurrentUser.Id)).Data!;
        Assert.Equal((Contact.ContactStatus.Accepted, Contact.ContactStatus.Accepted), (accepted.OwnerStatus, accepted.UserStatus));

        Assert.True((await b.RemoveContactFromCurrentUser(a.CurrentUser.Id)).Success);
        Assert.Empty((await a.GetCurrentUserContacts()).Data!);
    }

    [Fact]
    public async Task Stock_BuyAndSellRefusedWhenShort()
    {
        var (api, _, _) = await TestServer.SignUpAsync("trader");
        Assert.InRange((await api.GetCurrentStockPrice()).Data, 1, 300);
        Assert.False((await api.BuyStock(1)).Success);
        Assert.False((await api.SellStock(1)).Success);

        await api.AddCurrencyToCurrentUser(300);
        var bought = await api.BuyStock(1);
        Assert.True(bought.Success);
        Assert.Equal(1, bought.Data!.StockAmount);
        Assert.InRange(300 - bought.Data.CurrencyAmount, 1, 300);
        Assert.Equal(1, api.CurrentUser.StockAmount);
        Assert.False((await api.SellStock(2)).Success);
        Assert.Equal(0, (await api.SellStock(1)).Data!.StockAmount);
    }

    [Fact]
    public async Task AdminOnly_CreatingRoomsAndDeletingUsers()
    {
        var admin = await TestServer.AdminAsync();
        var (user, email, password) = await TestServer.SignUpAsync("plain");
        Assert.Equal("Admin", admin.CurrentUser.Role);
        Assert.Equal("User", user.CurrentUser.Role);

        Assert.False((await user.CreateRoomAsync("nope")).Success);
        var room = (await admin.CreateRoomAsync("Room " + Guid.NewGuid())).Data!;
        Assert.Contains((await user.GetAllRoomsAsync()).Data!, r => r.Id == room.Id);

        Assert.False((await user.DeleteUserById(admin.CurrentUser.Id)).Success);
        Assert.True((await admin.DeleteUserById(user.CurrentUser.Id)).Success);
        Assert.False((await NewApi().LoginAsync(new UserLoginDto { Email = email, Password = password })).Success);
    }
}
