using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using qtc_net_client_2;
using qtc_net_client_2.ClientModel;
using qtc_net_client_2.Controls;
using qtc_net_client_2.Forms;
using qtc_net_client_2.Services;
using QtCNETAPI.Dtos.User;
using QtCNETAPI.Events;
using QtCNETAPI.Models;
using QtCNETAPI.Services;
using QtCNETAPI.Services.ApiService;
using QtCNETAPI.Services.GatewayService;
using Xunit;
using static QtCNET.Tests.FormsHarness;
using Message = QtCNETAPI.Models.Message;

namespace QtCNET.Tests;

/// <summary>Main as Program opens it: signed in by Login from a saved token, with a real gateway.</summary>
public sealed class MainWindow : IDisposable
{
    public readonly Main Form;
    public readonly ApiService Api = new(TestServer.Url + "/api", TestServer.Logger);
    public readonly GatewayService Gateway;

    public MainWindow(ApiService signedIn, Config? config = null)
    {
        new CredentialService().SaveAccessToken(signedIn.CurrentUser.Username, signedIn.SessionToken);
        Gateway = new(TestServer.Url + "/chat", Api, TestServer.Logger);
        Form = new Main(Api, Gateway, config ?? new Config { ServerUrl = TestServer.Url }, TestServer.Logger);
        // Main's FormClosed ends the process; Dispose does the rest of what it does.
        Form.FormClosed -= (FormClosedEventHandler)Delegate.CreateDelegate(typeof(FormClosedEventHandler), Form,
            typeof(Main).GetMethod("frmMain_FormClosed", BindingFlags.Instance | BindingFlags.NonPublic)!);
        Form.Show();
        Until(() => Label("lblWelcome").Text == "Welcome, " + signedIn.CurrentUser.Username, "Main signed in");
    }

    public T Get<T>(string name) => FormsHarness.Get<T>(Form, name);
    // A control on a hidden tab reads as not visible and its list has no selection, as for a user.
    public MainWindow Tab(string page) { Get<TabControl>("tbcMain").SelectedTab = Get<TabPage>(page); Pump(() => false, 100); return this; }
    public Label Label(string name) => Get<Label>(name);
    public IEnumerable<T> In<T>(string panel) => Get<Control>(panel).Controls.OfType<T>();
    public ListViewItem? User(string name) => Get<ListView>("lvUserDirectory").Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == name);

    /// <summary>Selects a user in the users tab and runs the handler behind a double-click (or another one).</summary>
    public void OnUser(string name, string handler = "lbUserDirectory_DoubleClick")
    {
        Tab("tbpUsers");
        Until(() => User(name) != null, name + " in the users tab");
        Get<ListView>("lvUserDirectory").SelectedItems.Clear();
        User(name)!.Selected = true;
        Call(Form, handler, null, EventArgs.Empty);
    }

    public Profile OpenProfile(string name)
    {
        OnUser(name);
        Profile? p = null;
        Until(() => (p = Open<Profile>(f => FormsHarness.Get<UserInformationDto>(f, "_userInformationDto")?.Username == name)) != null, "the profile");
        return p!;
    }

    public void Dispose()
    {
        Form.DialogResult = DialogResult.OK;
        // The gateway goes first, and the refreshes it started land, so none reaches a closed window.
        Wait(Gateway.DisposeAsync());
        Pump(() => false, 300);
        Until(() => Get<SemaphoreSlim>("_contactsRefreshLock").CurrentCount == 1 && Get<SemaphoreSlim>("_roomsRefreshLock").CurrentCount == 1, "Main's refreshes");
        Form.Close();
        Pump(() => false, 100);
    }
}

public class ClientTests : IDisposable
{
    public ClientTests() { UseFormsContext(); new CredentialService().DeleteAccessToken(); }

    public void Dispose()
    {
        foreach (var f in Application.OpenForms.Cast<Form>().ToArray())
            if (f.InvokeRequired) f.Invoke(new Action(f.Close)); else f.Close();
        new CredentialService().DeleteAccessToken();
    }

    private static ApiService NewApi() => new(TestServer.Url + "/api", TestServer.Logger);
    private static (ApiService api, string email, string password) SignUp(string name) => Wait(TestServer.SignUpAsync(name));
    private static void Type(Form f, params string[] fieldsAndTexts)
    {
        for (int i = 0; i < fieldsAndTexts.Length; i += 2) Get<Control>(f, fieldsAndTexts[i]).Text = fieldsAndTexts[i + 1];
    }
    private static T Shown<T>(T form) where T : Form { form.Show(); return form; }
    private static GatewayService Connected(IApiService api)
    {
        var gateway = new GatewayService(TestServer.Url + "/chat", api, TestServer.Logger);
        Wait(gateway.StartAsync());
        return gateway;
    }

    // Start, sign in, register, reset

    [Fact]
    public void Program_StartedWithSavedToken_ComesOnlineEveryTime()
    {
        var (user, _, _) = SignUp("start");
        new CredentialService().SaveAccessToken(user.CurrentUser.Username, user.SessionToken);
        // Its own folder, as scripts/start.sh lays it: the client reads ./config.json.
        string folder = Path.Combine(Path.GetTempPath(), "qtc-start-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "config.json"), $"{{ \"ServerUrl\": \"{TestServer.Url}\", \"UpdateUrl\": \"{TestServer.Url}/updates/\" }}");
        // A hub connection (Main, once signed in) has the server refresh everyone's contacts.
        var watcher = new GatewayService(TestServer.Url + "/chat", SignUp("watch").api, TestServer.Logger);
        bool connected = false;
        watcher.OnRefreshContactsListReceived += (_, _) => connected = true;
        Wait(watcher.StartAsync());
        Until(() => connected, "the watcher's own connection");
        for (int i = 0; i < 4; i++)
        {
            connected = false;
            var client = Process.Start(new ProcessStartInfo("mono", $"\"{typeof(Main).Assembly.Location}\"") { WorkingDirectory = folder, UseShellExecute = false })!;
            try { Until(() => connected, $"start {i + 1} to sign in and connect", 45000); }
            finally { client.Kill(); client.WaitForExit(); }
        }
        Wait(watcher.DisposeAsync());
        Directory.Delete(folder, true);
    }

    [Fact]
    public void Login_SignsIn_AndNextLoginUsesSavedToken()
    {
        var (user, email, password) = SignUp("login");
        var api = NewApi();
        var login = Shown(new Login(api));
        Type(login, "tbEmail", email, "tbPassword", password);
        Get<CheckBox>(login, "cbRememberMe").Checked = true;
        Click(login, "btnLogin");
        Until(() => login.DialogResult == DialogResult.OK, "sign-in");
        Assert.Equal(user.CurrentUser.Id, api.CurrentUser.Id);

        var fresh = NewApi();
        var again = Shown(new Login(fresh));
        Until(() => again.DialogResult == DialogResult.OK, "sign-in with the saved token");
        Assert.Equal(user.CurrentUser.Id, fresh.CurrentUser.Id);
    }

    [Fact]
    public void Login_WithEmptyPassword_SendsNothing()
    {
        var api = NewApi();
        var login = Shown(new Login(api));
        using var dialogs = new Dialogs();
        Type(login, "tbEmail", "someone@example.test");
        Click(login, "btnLogin");
        Pump(() => false, 1000);
        Assert.True(Get<Button>(login, "btnLogin").Enabled);
        Assert.Empty(dialogs.Texts);
        Assert.Null(api.CurrentUser);
    }

    [Fact]
    public void Login_WithWrongPassword_ShowsServerMessageAndClears()
    {
        var (_, email, password) = SignUp("wrongpw");
        var login = Shown(new Login(NewApi()));
        using var dialogs = new Dialogs();
        Type(login, "tbEmail", email, "tbPassword", password + "x");
        Click(login, "btnLogin");
        Assert.Equal("Wrong email or password.", dialogs.Next());
        Assert.Equal("", Get<TextBox>(login, "tbEmail").Text);
        Assert.True(Get<Button>(login, "btnLogin").Enabled);
    }

    [Fact]
    public void Register_SendsVerificationMail_AndResendSendsAnother()
    {
        Wait(TestServer.AdminAsync());
        string name = "reg" + Guid.NewGuid().ToString("N").Substring(0, 6), email = name + "@example.test";
        var register = Shown(new Register(NewApi()));
        using var dialogs = new Dialogs();
        Type(register, "tbUsername", name, "tbEmail", email, "tbPassword", "pw-1", "tbConfirmPassword", "pw-1");
        Click(register, "btnRegister");
        Assert.StartsWith("Registered!", dialogs.Next());
        string first = TestServer.ReadMail(email);
        Assert.Contains("/api/auth/verify?token=", first);

        dialogs.Texts.Clear();
        var resend = Shown(new ResendVerificationEmail(NewApi()));
        Type(resend, "tbEmail", email);
        Click(resend, "btnSend");
        Assert.StartsWith("Sent!", dialogs.Next());
        Assert.NotEqual(first, TestServer.ReadMail(email));
    }

    [Fact]
    public void Register_WithMismatchedPasswords_IsRefusedLocally()
    {
        var api = NewApi();
        var register = Shown(new Register(api));
        using var dialogs = new Dialogs();
        string email = $"mismatch{Guid.NewGuid():N}@example.test";
        Type(register, "tbUsername", "mismatch", "tbEmail", email, "tbPassword", "a", "tbConfirmPassword", "b");
        Click(register, "btnRegister");
        Assert.Equal("The passwords do not match.", dialogs.Next());
        Assert.Empty(Directory.GetFiles(TestServer.MailFolder, $"*_{email}.txt"));
    }

    [Fact]
    public void ResetPassword_WithMailedToken_SetsNewPassword()
    {
        var (_, email, _) = SignUp("reset");
        var form = Shown(new ResetPassword(NewApi()));
        using var dialogs = new Dialogs();
        Type(form, "tbEmail", email);
        Click(form, "btnSend");
        Assert.StartsWith("Got It!", dialogs.Next());
        Assert.True(Get<Panel>(form, "pResetPasswordBox").Visible);

        dialogs.Texts.Clear();
        string token = Regex.Match(TestServer.ReadMail(email), @"token: (\w+)").Groups[1].Value;
        Type(form, "tbToken", token, "tbNewPassword", "New-pw-1", "tbConfirmPassword", "New-pw-1");
        Click(form, "btnResetPassword");
        Assert.StartsWith("Your Password Has Been Reset.", dialogs.Next());
        Assert.True(Wait(NewApi().LoginAsync(new UserLoginDto { Email = email, Password = "New-pw-1" })).Success);
    }

    // Main window

    [Fact]
    public void Main_AfterSignIn_ShowsUserCurrencyStatusSpinAndLists()
    {
        var (user, _, _) = SignUp("main");
        using var main = new MainWindow(user);
        Assert.Equal("0", main.Label("lblCurrencyAmount").Text);
        // The link is shown once the sign-in's picture and status are loaded, after the welcome line.
        Until(() => main.Get<LinkLabel>("llblClaimSpin").Visible, "the spin link");
        Until(() => main.User(user.CurrentUser.Username) != null, "the users tab");
        Until(() => main.Get<ListView>("lvStoreItems").Items.Count == 3, "the store tab");
        main.Tab("tbpRooms");
        Until(() => main.In<RoomEntryControl>("flpRooms").Any(r => r.RoomName == "Lobby" && r.HideUserCount), "the lobby");
        Assert.NotSame(main.Get<ContextMenuStrip>("ctxmAdminUserList"), main.Get<ListView>("lvUserDirectory").ContextMenuStrip);
        Assert.True(main.Get<ToolStripMenuItem>("onlineToolStripMenuItem").Checked, "Online checked for a user the server shows online");
    }

    [Fact]
    public void ChangeStatus_ReachesAnotherUsersList()
    {
        var (a, _, _) = SignUp("stata");
        var (b, _, _) = SignUp("statb");
        using var ma = new MainWindow(a);
        using var mb = new MainWindow(b);
        var away = ma.Get<ToolStripMenuItem>("awayToolStripMenuItem");
        Call(ma.Form, "ctxmChangeStatus_ItemClicked", null, new ToolStripItemClickedEventArgs(away));
        Assert.True(away.Checked);
        Until(() => mb.User(a.CurrentUser.Username)?.ImageIndex == (int)UserStatus.Away, "the status in the other list");
    }

    [Fact]
    public void EditProfile_SavesAndWelcomeFollows()
    {
        var (user, _, _) = SignUp("edit");
        using var main = new MainWindow(user);
        string name = "edited" + Guid.NewGuid().ToString("N").Substring(0, 6);
        using (new Dialogs(other: f =>
        {
            if (f is not ProfileEdit) return false;
            Type(f, "tbUsername", name, "rtxtBio", "my bio");
            Click(f, "btnSave");
            return true;
        }))
            Call(main.Form, "llblEditProfile_LinkClicked", null, null);
        Until(() => main.Label("lblWelcome").Text == "Welcome, " + name, "the welcome line");
        Assert.Equal("my bio", Wait(user.GetUserInformationAsync(user.CurrentUser.Id)).Data.Bio);
    }

    [Fact]
    public void Contacts_AddNoticeAcceptRemove_ThroughProfiles()
    {
        var (a, _, _) = SignUp("cona");
        var (b, _, _) = SignUp("conb");
        string an = a.CurrentUser.Username, bn = b.CurrentUser.Username;
        using var ma = new MainWindow(a);
        using var mb = new MainWindow(b);

        var bViewsA = mb.OpenProfile(an);
        Click(bViewsA, "btnAddContact");
        Until(() => Get<Button>(bViewsA, "btnCancelRequest").Visible, "request sent");
        Until(() => ma.Tab("tbpContacts").Label("lblRequestNotif").Visible && ma.In<ContactEntryControl>("flpContacts").Any(c => c.Username == bn + " [Contact Request]"), "the request notice");
        Until(() => mb.In<ContactEntryControl>("flpContacts").Any(c => c.Username == an + " [Request Sent]"), "the sent request");

        var aViewsB = ma.OpenProfile(bn);
        Assert.True(Get<Button>(aViewsB, "btnDecline").Visible);
        Click(aViewsB, "btnAccept");
        Until(() => mb.In<ContactEntryControl>("flpContacts").Any(c => c.Username == an), "the accepted contact");
        Until(() => !ma.Tab("tbpContacts").Label("lblRequestNotif").Visible, "the notice to go");

        using var dialogs = new Dialogs(DialogResult.Yes);
        Click(aViewsB, "btnAddContact");
        Until(() => !mb.In<ContactEntryControl>("flpContacts").Any() && !ma.In<ContactEntryControl>("flpContacts").Any(), "the contact removed");
        Assert.StartsWith("Are You Sure You Want To Remove", dialogs.Texts.Single());
    }

    [Fact]
    public void Contacts_CancelAndDecline_RemoveTheRequest()
    {
        var (a, _, _) = SignUp("deca");
        var (b, _, _) = SignUp("decb");
        using var ma = new MainWindow(a);
        using var mb = new MainWindow(b);
        using var dialogs = new Dialogs(DialogResult.Yes);
        var bViewsA = mb.OpenProfile(a.CurrentUser.Username);
        Click(bViewsA, "btnAddContact");
        Until(() => ma.Tab("tbpContacts").Label("lblRequestNotif").Visible, "the request notice");
        Click(bViewsA, "btnCancelRequest");
        Until(() => !ma.Tab("tbpContacts").Label("lblRequestNotif").Visible && !Get<Button>(bViewsA, "btnCancelRequest").Visible, "the request cancelled");

        Click(bViewsA, "btnAddContact");
        Until(() => ma.Label("lblRequestNotif").Visible, "the second request");
        Click(ma.OpenProfile(b.CurrentUser.Username), "btnDecline");
        Until(() => !ma.Tab("tbpContacts").Label("lblRequestNotif").Visible && !mb.In<ContactEntryControl>("flpContacts").Any(), "the request declined");
        Assert.Equal(2, dialogs.Texts.Count);
    }

    [Fact]
    public void Contacts_TwoRefreshesCloseTogether_ListEachOnce()
    {
        var (a, _, _) = SignUp("refa");
        foreach (var other in new[] { "refb", "refc", "refd" })
            Assert.True(Wait(a.AddContactToCurrentUser(SignUp(other).api.CurrentUser.Id)).Success);
        using var main = new MainWindow(a);
        var refreshLock = main.Get<SemaphoreSlim>("_contactsRefreshLock");
        Until(() => main.In<ContactEntryControl>("flpContacts").Count() == 3 && refreshLock.CurrentCount == 1, "the contacts");
        // The second starts as soon as the first lets go of the refresh.
        var refresh = typeof(Main).GetMethod("RefreshContactsList", BindingFlags.Instance | BindingFlags.NonPublic)!;
        Task? second = null;
        ((Task)refresh.Invoke(main.Form, null)).ContinueWith(_ => second = (Task)refresh.Invoke(main.Form, null), TaskScheduler.FromCurrentSynchronizationContext());
        Until(() => second?.IsCompleted == true, "both refreshes");
        Pump(() => false, 1500);
        Assert.Equal(3, main.In<ContactEntryControl>("flpContacts").Count());
    }

    // Direct messages

    [Fact]
    public void DirectMessage_SendsToTheUser()
    {
        var (a, _, _) = SignUp("dma");
        var (b, _, _) = SignUp("dmb");
        var ga = Connected(a);
        var gb = Connected(b);
        DirectMessageEventArgs? got = null;
        gb.OnDirectMessageReceived += (_, e) => got = (DirectMessageEventArgs)e;
        var dm = Shown(new DirectMessage(ga, a, Wait(a.GetUserInformationAsync(b.CurrentUser.Id)).Data, null));
        Type(dm, "tbMessage", "hi there");
        Click(dm, "btnSend");
        Until(() => got != null, "the message");
        Assert.Equal("hi there", got!.Message.Content);
        Assert.Equal(a.CurrentUser.Id, got.User.Id);
        Assert.Contains("me: hi there", Get<ListBox>(dm, "lbMessages").Items.Cast<string>());
        Wait(ga.DisposeAsync());
        Wait(gb.DisposeAsync());
    }

    [Fact]
    public void DirectMessage_Received_OpensWindowThenExtendsIt()
    {
        var (a, _, _) = SignUp("rcva");
        var (b, _, _) = SignUp("rcvb");
        using var ma = new MainWindow(a);
        var gb = Connected(b);
        var aInfo = Wait(b.GetUserInformationAsync(a.CurrentUser.Id)).Data;
        DirectMessage? dm = null;
        Wait(gb.SendDirectMessageAsync(aInfo, new Message { Content = "one" }));
        Until(() => (dm = Open<DirectMessage>(d => d.User.Id == b.CurrentUser.Id)) != null && dm.Messages.Contains(b.CurrentUser.Username + ": one"), "a window");
        Wait(gb.SendDirectMessageAsync(aInfo, new Message { Content = "two" }));
        Until(() => dm!.Messages.Contains(b.CurrentUser.Username + ": two"), "the second line");
        Assert.Single(Application.OpenForms.OfType<DirectMessage>());

        // A second sender's window, opened after the first, is the one its next line extends.
        var (c, _, _) = SignUp("rcvc");
        var gc = Connected(c);
        Wait(gc.SendDirectMessageAsync(aInfo, new Message { Content = "one" }));
        Until(() => Open<DirectMessage>(d => d.User.Id == c.CurrentUser.Id) != null, "the second window");
        Wait(gc.SendDirectMessageAsync(aInfo, new Message { Content = "two" }));
        Until(() => Open<DirectMessage>(d => d.User.Id == c.CurrentUser.Id)!.Messages.Contains(c.CurrentUser.Username + ": two"), "its second line");
        Pump(() => false, 300);
        Assert.Equal(2, Application.OpenForms.OfType<DirectMessage>().Count());
        Wait(gb.DisposeAsync());
        Wait(gc.DisposeAsync());
    }

    // Rooms

    [Fact]
    public void CreateRoom_ByAdmin_AppearsInRoomsTab()
    {
        using var main = new MainWindow(Wait(TestServer.AdminAsync()));
        string name = "created" + Guid.NewGuid().ToString("N").Substring(0, 6);
        using (new Dialogs(other: f =>
        {
            if (f is not CreateRoom) return false;
            Type(f, "tbRoomName", name);
            Click(f, "btnCreate");
            return true;
        }))
            Call(main.Form, "addRoomToolStripMenuItem_Click", null, EventArgs.Empty);
        main.Tab("tbpRooms");
        Until(() => main.In<RoomEntryControl>("flpRooms").Any(r => r.RoomName == name && !r.HideUserCount), "the new room");
    }

    [Fact]
    public void ChatRoom_SendsReceivesListsUsersAndLeavesOnClose()
    {
        string name = "chat" + Guid.NewGuid().ToString("N").Substring(0, 6);
        var room = Wait(Wait(TestServer.AdminAsync()).CreateRoomAsync(name)).Data;
        var (a, _, _) = SignUp("rooma");
        var (b, _, _) = SignUp("roomb");
        using var ma = new MainWindow(a);
        RoomEntryControl? entry = null;
        Until(() => (entry = ma.In<RoomEntryControl>("flpRooms").FirstOrDefault(r => r.RoomName == name)) != null, "the room");
        Call(ma.Form, "OnRoomDoubleClicked", entry, EventArgs.Empty);
        var mine = Open<ChatRoom>()!;
        var gb = Connected(b);
        var theirs = Shown(new ChatRoom(gb, b, room));
        var users = Get<ListView>(mine, "lvUserList");
        Until(() => users.Items.Count == 2, "both users listed");
        Until(() => ma.Tab("tbpRooms").In<RoomEntryControl>("flpRooms").Single(r => r.RoomName == name).RoomUserCount == 2, "the room count");

        Get<RichTextBox>(theirs, "rtxtChatbox").Text = "hello: there";
        Click(theirs, "btnSend");
        Until(() => Get<FlowLayoutPanel>(mine, "fpnlMessages").Controls.OfType<ChatMessageControl>()
            .Any(m => m.Username == b.CurrentUser.Username && m.Message == "hello: there"), "the message");

        theirs.Close();
        Until(() => users.Items.Count == 1, "the user to leave");
        Wait(gb.DisposeAsync());
    }

    // Admin

    [Fact]
    public void DeleteUser_ByAdmin_ForcesTheUserOut()
    {
        var (victim, _, _) = SignUp("victim");
        var gateway = Connected(victim);
        bool forced = false;
        gateway.OnUserForceLogout += (_, _) => forced = true;
        using var main = new MainWindow(Wait(TestServer.AdminAsync()));
        Until(() => main.Get<ContextMenuStrip>("ctxmAdminUserList") == main.Get<ListView>("lvUserDirectory").ContextMenuStrip, "the admin menu");
        using var dialogs = new Dialogs(DialogResult.Yes);
        main.OnUser(victim.CurrentUser.Username, "deleteUserToolStripMenuItem_Click");
        Until(() => forced, "the forced sign-out");
        Until(() => dialogs.Texts.Contains("User Deleted!") && main.User(victim.CurrentUser.Username) == null, "the user gone");
        Wait(gateway.DisposeAsync());
    }

    // Currency, store and games

    [Fact]
    public void DailySpin_AddsWinAndHidesLink()
    {
        var (user, _, _) = SignUp("spin");
        using var main = new MainWindow(user);
        int won = -1;
        using (new Dialogs(other: f =>
        {
            if (f is not CurrencyJackpotSpinner s || !Get<Button>(s, "btnClaim").Enabled) return false;
            won = s.TokensWon;
            Click(s, "btnClaim");
            return true;
        }))
            Call(main.Form, "llblClaimSpin_LinkClicked", null, null);
        // One spin in 300 wins nothing: nothing is claimed then, and the link stays.
        Assert.InRange(won, 0, 299);
        Until(() => main.Label("lblCurrencyAmount").Text == won.ToString("N0") && main.Get<LinkLabel>("llblClaimSpin").Visible == (won == 0), "the prize");
    }

    [Fact]
    public void DailySpin_AlreadyClaimed_LinkHidden()
    {
        var (user, _, _) = SignUp("spun");
        Assert.True(Wait(user.AddCurrencyToCurrentUser(5, true)).Success);
        using var main = new MainWindow(user);
        Assert.False(main.Get<LinkLabel>("llblClaimSpin").Visible);
    }

    private static void BuyFirstStoreItem(MainWindow main)
    {
        var items = main.Tab("tbpStore").Get<ListView>("lvStoreItems");
        Until(() => items.Items.Count > 0, "the store");
        items.Items["1"].Selected = true;
        Call(main.Form, "lvStoreItems_DoubleClick", null, EventArgs.Empty);
    }

    [Fact]
    public void Store_BuyAndWear_UpdatesUser()
    {
        var (user, _, _) = SignUp("buyer");
        Wait(user.AddCurrencyToCurrentUser(100));
        using var main = new MainWindow(user);
        using var dialogs = new Dialogs(DialogResult.Yes, f => { if (f is not StoreItemDisplay) return false; Click(f, "btnBuy"); return true; });
        BuyFirstStoreItem(main);
        Assert.StartsWith("Successfully Bought 'Blue Frame'!", dialogs.Next());
        Until(() => main.Api.CurrentUser.ActiveProfileCosmetic == 1 && main.Label("lblCurrencyAmount").Text == "0", "the item worn");
    }

    [Fact]
    public void Store_ShortOfCurrency_Refused()
    {
        var (user, _, _) = SignUp("poor");
        using var main = new MainWindow(user);
        using var dialogs = new Dialogs(other: f => { if (f is not StoreItemDisplay) return false; Click(f, "btnBuy"); return true; });
        BuyFirstStoreItem(main);
        Assert.StartsWith("We Weren't Able To Complete Your Purchase.", dialogs.Next());
        Assert.Null(Wait(user.GetOwnedStoreItem(1)).Data);
    }

    private static string Band(int p) => p < 49 ? "not good cheif :(" : p < 99 ? "its aight :/" : p < 149 ? "its good :)" : p < 199 ? "very good :D" : "$ AWESOME $";

    [Fact]
    public void StockMarket_ShowsPriceAndTrades()
    {
        var (user, _, _) = SignUp("stock");
        Wait(user.AddCurrencyToCurrentUser(1000));
        var form = Shown(new StockMarketGame(user));
        var buy = Get<Button>(form, "btnBuy");
        Until(() => buy.Enabled, "the price");
        int price = int.Parse(Regex.Match(Get<Label>(form, "lblCurrentStockPrice").Text, @"Is (\d+) Q's").Groups[1].Value);
        Assert.Equal(Band(price), Get<Label>(form, "lblMarketStatus").Text);

        // Each amount is typed as the first edit in a window just opened.
        Get<NumericUpDown>(form, "nudStockBuySellAmount").Text = "1";
        Click(form, "btnBuy");
        Until(() => Get<Label>(form, "lblStockCount").Text == "Your Stock Count - 1" && buy.Enabled, "the purchase");
        Assert.InRange(user.CurrentUser.CurrencyAmount, 790, 990);
        form.Close();
        form = Shown(new StockMarketGame(user));
        Until(() => Get<Button>(form, "btnSell").Enabled, "the price");
        Get<NumericUpDown>(form, "nudStockBuySellAmount").Text = "1";
        Click(form, "btnSell");
        Until(() => Get<Label>(form, "lblStockCount").Text == "Your Stock Count - 0" && Get<Button>(form, "btnSell").Enabled, "the sale");
    }

    [Fact]
    public void StockMarket_BeyondMeans_Refused()
    {
        var (user, _, _) = SignUp("broke");
        var form = Shown(new StockMarketGame(user));
        Until(() => Get<Button>(form, "btnBuy").Enabled, "the price");
        using var dialogs = new Dialogs();
        Get<NumericUpDown>(form, "nudStockBuySellAmount").Value = 1;
        Click(form, "btnBuy");
        Assert.StartsWith("Buy Failed.", dialogs.Next());
        dialogs.Texts.Clear();
        Until(() => Get<Button>(form, "btnSell").Enabled, "the controls back");
        Get<NumericUpDown>(form, "nudStockBuySellAmount").Value = 1;
        Click(form, "btnSell");
        Assert.StartsWith("Sell Failed.", dialogs.Next());
        Assert.Equal(0, Get<NumericUpDown>(form, "nudStockBuySellAmount").Value);
    }

    [Fact]
    public void GuessTheNumber_HintsLeadToCorrect()
    {
        var (user, _, _) = SignUp("guess");
        var form = Shown(new GuessTheNumber(user));
        var result = Get<Label>(form, "lblResult");
        int low = 1, high = 100;
        for (int i = 0; i < 8 && !result.Text.StartsWith("Correct!"); i++)
        {
            int guess = (low + high) / 2;
            result.Text = "";
            Type(form, "tbGuess", guess.ToString());
            Click(form, "btnGuess");
            Until(() => result.Text != "", "the hint");
            if (result.Text == "Higher!") low = guess + 1;
            else if (result.Text == "Lower!") high = guess - 1;
        }
        Assert.Equal("Correct! A New Number Was Picked.", result.Text);
    }

    [Fact]
    public void TicTacToe_TwoPlayersMatchMoveAndWin()
    {
        var (a, _, _) = SignUp("ttta");
        var (b, _, _) = SignUp("tttb");
        var config = new Config { ServerUrl = TestServer.Url };
        var one = Shown(new TicTacToeGame(a, config));
        Until(() => Get<Label>(one, "lblLoadStatus").Text == "Waiting\nFor\nPlayer...", "player 1 waiting");
        var two = Shown(new TicTacToeGame(b, config));
        Until(() => Get<Panel>(one, "pSymbolSelection").Visible, "the symbol choice");
        Click(one, "btnXSelect");
        foreach (var (game, square) in new[] { (one, 1), (two, 4), (one, 2), (two, 5), (one, 3) })
        {
            Until(() => Get<Panel>(game, "pBoard").Enabled, "a turn");
            Call(game, "btnSquareX_Click", Get<Button>(game, "btnSquare" + square), EventArgs.Empty);
            Until(() => Get<Button>(one, "btnSquare" + square).BackgroundImage != null && !Get<Panel>(game, "pBoard").Enabled, "the move");
        }
        Until(() => Get<Label>(one, "lblLoadStatus").Text == "You Won!" && Get<Label>(two, "lblLoadStatus").Text == "You Lost!", "the result");
        one.Close();
        two.Close();
        Pump(() => false, 500);
    }

    [Fact]
    public void DonationWindow_Opens()
    {
        var form = Shown(new DonationWindow());
        Assert.True(form.Visible);
    }

    [Fact]
    public void UpdateCheck_SameVersionSilent_NewerVersionPrompts_FailedDownloadKeepsClient()
    {
        using var dialogs = new Dialogs(DialogResult.No);
        Wait(new UpdateService(TestServer.Url + "/updates/").CheckForUpdatesAsync());
        Pump(() => false, 500);
        Assert.Empty(dialogs.Texts);

        // The stand-in's clientinfo.json names this version; a newer one comes from a listener here.
        var listener = new HttpListener();
        string url = $"http://localhost:{new Random().Next(20000, 30000)}/";
        listener.Prefixes.Add(url);
        listener.Start();
        Task Serve(string? body) => listener.GetContextAsync().ContinueWith(t =>
        {
            if (body == null) t.Result.Response.StatusCode = 404;
            using var w = new StreamWriter(t.Result.Response.OutputStream);
            w.Write(body ?? "");
        });
        string Info(string file) => "{\"Version\":\"9.0.0\",\"IsUpdateMandatory\":false,\"DownloadUrl\":\"" + url + "\",\"ClientFileName\":\"" + file + "\"}";
        Serve(Info("qtc-net-client-2.exe"));
        Wait(new UpdateService(url).CheckForUpdatesAsync());
        Assert.StartsWith("An Update For QtC.NET Is Available.", dialogs.Texts.Single());

        // Accepted, but the new client can't be had: the old one stays where it is.
        string client = "qtc-update-" + Guid.NewGuid().ToString("N") + ".exe";
        File.WriteAllText(client, "old client");
        dialogs.Answer = DialogResult.Yes;
        dialogs.Texts.Clear();
        Serve(Info(client)).ContinueWith(_ => Serve(null));
        try
        {
            Wait(new UpdateService(url).CheckForUpdatesAsync());
            Assert.StartsWith("Update Failed. Please Check Your Internet Connection.", dialogs.Texts.Last());
            Assert.Equal("old client", File.ReadAllText(client));
        }
        finally
        {
            listener.Stop();
            File.Delete(client);
            File.Delete(client + ".bak");
        }
    }
}
