/*
 * Runs the main window: after sign-in it starts the gateway connection, subscribes to its events,
 * and fills the contacts, rooms, users and store tabs from the API service. Each list refresh
 * fetches data off the UI thread where it can, then applies it on the UI thread. The rooms and
 * contacts refreshes each hold a one-slot semaphore, so an overlapping call is dropped rather than
 * queued. The same avatar composition (uploaded picture plus an optional cosmetic downloaded from
 * a store item's asset URL) is repeated after login, picture upload, profile edit and the store
 * dialog. Gateway events drive reconnection, forced logout, direct messages and list refreshes,
 * and several paths end the process with Environment.Exit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.AspNetCore.SignalR.Client;
using QtCNETAPI.Dtos.User;
using QtCNETAPI.Events;
using QtCNETAPI.Models;
using QtCNETAPI.Schema;
using QtCNETAPI.Services;
using QtCNETAPI.Services.ApiService;
using QtCNETAPI.Services.GatewayService;
using qtc_net_client_2.ClientModel;
using qtc_net_client_2.Controls;
using qtc_net_client_2.Forms;

namespace qtc_net_client_2;

public partial class Main : Form
{
    /// <summary>
    /// Passed to every child form opened from here; its CurrentUser is read throughout once the
    /// login flow has succeeded.
    /// </summary>
    private IApiService _apiService;
    /// <summary>
    /// Hub connection wrapper. Its events are subscribed in OnSuccessfulLogin, and the disconnect
    /// handler repeats StopAsync and StartAsync on it when reconnecting.
    /// </summary>
    private IGatewayService _gatewayService;
    /// <summary>
    /// Local settings read here are MinimizeToTray, StartMinimized and EnableDebugLogs; the whole
    /// object is also passed on to the tic-tac-toe form.
    /// </summary>
    private Config _config;
    /// <summary>
    /// Stays null until the first server config arrives; _gatewayService_OnServerConfigReceived
    /// treats a non-null value as already handled and ignores later configs.
    /// </summary>
    private ServerConfig _serverConfig;
    /// <summary>
    /// Used for every log line in this form and handed on to the store item dialog.
    /// </summary>
    private LoggingService LoggingService;


    /// <summary>
    /// Stores the injected services before InitializeComponent wires the Load, Resize and
    /// FormClosed handlers, so they are set before any of those handlers can run.
    /// </summary>
    public Main(IApiService apiService, IGatewayService gatewayService, Config config, LoggingService loggingService)
    {
        _apiService = apiService;
        _gatewayService = gatewayService;
        _config = config;
        LoggingService = loggingService;
        InitializeComponent();
    }

    /// <summary>
    /// Starts the request-label blink loop, then shows the login dialog when no user is signed in
    /// yet.
    /// </summary>
    private async void frmMain_Load(object sender, EventArgs e)
    {
        // Inner padding of 8 on each side; BuildContactControl subtracts the horizontal total of
        // 16 when sizing each contact row.
        this.flpContacts.Padding = new Padding(8);
        LoggingService.LogString("Main Form Loaded");
        // The thread only starts the loop. After the lambda's first await, the loop continues on
        // pool threads, and Invoke carries each colour change back to the UI thread.
        Thread thr = new Thread(async () => await StartRequestNotifBlankLoop(this.lblRequestNotif));
        thr.Start();

        // Only prompts when no user is set yet. With a user already present, this handler does
        // nothing more and OnSuccessfulLogin is not called here.
        if (_apiService.CurrentUser == null)
        {
            LoggingService.LogString("Current User Is Null. Prompting User Login.");
            Login loginForm = new(_apiService);
            // A cancelled or closed login dialog leaves the window signed out, with the tab
            // control still disabled and only Sign In offered.
            if (loginForm.ShowDialog() == DialogResult.OK)
            {
                await OnSuccessfulLogin();
            }
        }
    }

    #region NotifyIcon and Window Handling

    /// <summary>
    /// Minimising with MinimizeToTray on hides the window behind the tray icon. Returning to Normal
    /// reloads every list. Maximize is disabled on this dialog-style form, so only these two states
    /// reach a branch.
    /// </summary>
    private async void frmMain_Resize(object sender, EventArgs e)
    {
        if (WindowState == FormWindowState.Minimized && _config.MinimizeToTray)
        {
            Hide();
            niMain.Visible = true;
            // FirstMinimize lasts for one run: the balloon appears on the first tray minimise
            // only, and the flag is then cleared.
            if (FirstMinimize)
            {
                niMain.ShowBalloonTip(10, "I'm over here!", "QtC.NET Mimimizes To Tray By Default. To Change This Behaviour, Refer To config.json", ToolTipIcon.Info);
                FirstMinimize = false;
            }
        }
        else if (WindowState == FormWindowState.Normal)
        {
            // The four refreshes run one after another. Rooms and contacts return at once if a
            // gateway-triggered refresh already holds their lock.
            await RefreshUsers();
            await RefreshContactsList();
            await RefreshRoomsList();
            await RefreshStore();
        }
    }

    /// <summary>
    /// Restores from the tray. Setting WindowState to Normal raises Resize, whose Normal branch
    /// then refreshes all lists.
    /// </summary>
    private void niMain_DoubleClick(object sender, EventArgs e)
    {
        Show();
        WindowState = FormWindowState.Normal;
        niMain.Visible = false;
    }

    /// <summary>
    /// Sets DialogResult to OK first. The disconnect handler checks that value and skips
    /// reconnecting, so stopping the gateway here does not start a reconnect prompt.
    /// Environment.Exit then ends the whole process, including any other open forms.
    /// </summary>
    private async void frmMain_FormClosed(object sender, FormClosedEventArgs e)
    {
        this.DialogResult = DialogResult.OK;
        niMain.Visible = false;
        await _gatewayService.StopAsync();
        await _gatewayService.DisposeAsync();
        Environment.Exit(0);
    }

    #endregion

    #region Login Form

    /// <summary>
    /// Same login path as the Load handler, for a user who dismissed the first prompt.
    /// </summary>
    private async void llblSignIn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Login loginForm = new(_apiService);
        if (loginForm.ShowDialog() == DialogResult.OK)
        {
            await OnSuccessfulLogin();
        }
    }


    #endregion

    #region UI Event Handlers

    /// <summary>
    /// Raised by each RoomEntryControl that ApplyRooms builds; the sender's RoomName chooses the
    /// room.
    /// </summary>
    private async void OnRoomDoubleClicked(object? sender, EventArgs e)
    {
        RoomEntryControl control = sender as RoomEntryControl;
        string? selectedRoom = control?.RoomName;
        if (selectedRoom is not null)
        {
            // The Lobby entry is created locally by RefreshRoomsList and has no server room, so
            // ChatRoom gets null instead of a Room.
            if (selectedRoom == "Lobby")
            {
                ChatRoom form = new ChatRoom(_gatewayService, _apiService, null);
                form.Show();
                LoggingService.LogString("User Has Joined Lobby Room");
            }
            else
            {
                // Matched by name, not by Id. If two rooms share a name, the first in RoomList
                // opens; a name that is not found opens nothing.
                var room = RoomList.FirstOrDefault(i => i.Name == selectedRoom);
                if (room is not null)
                {
                    ChatRoom form = new ChatRoom(_gatewayService, _apiService, room);
                    form.Show();
                    LoggingService.LogString("User Has Joined " + room.Name);
                }
            }
        }
    }

    private void pbUserPfp_Click(object sender, EventArgs e)
    {
        // Right clicks are left to the ctxmChangeStatus menu attached to this picture box, so only
        // other buttons open the picker.
        if (((MouseEventArgs)e).Button == MouseButtons.Right)
        {
            return;
        }

        // The file dialog runs on its own thread, marked STA below, so the UI thread keeps
        // handling messages while the dialog is open.
        Thread pickerThread = new(() =>
        {
            using OpenFileDialog dlg = new()
            {
                InitialDirectory = Environment.CurrentDirectory,
                Title = "Select New Profile Picture",
                Filter = "Image Files (*.png, *.jpg)|*.png;*.jpg"
            };

            DialogResult dr = dlg.ShowDialog();
            // Only the dialog runs on this thread: the upload continues on the UI thread, which
            // owns the picture box.
            if (dr == DialogResult.OK) Invoke(new Action(async () =>
            {
                // After a successful upload, the picture is fetched back from the server instead
                // of reading the local file, then combined with the active cosmetic.
                var response = await _apiService.UpdateUserProfilePic(dlg.FileName);
                if (response.Success)
                {
                    ServiceResponse<byte[]?> pfpRes = await _apiService.GetUserProfilePic(_apiService.CurrentUser.Id);
                    byte[]? cosmeticData = await GetCosmeticImage(_apiService.CurrentUser.ActiveProfileCosmetic);

                    // Same composition rule as login, profile edit and store: picture with
                    // cosmetic, picture alone, or cosmetic alone. With neither, the current image
                    // stays as it is.
                    if (pfpRes.Success && pfpRes.Data is not null)
                    {
                        using (MemoryStream ms = new(pfpRes.Data))
                        {
                            Bitmap img = (Bitmap)Image.FromStream(ms);
                            if (cosmeticData != null)
                            {
                                using (MemoryStream ms2 = new(cosmeticData))
                                {
                                    var cosmeticImg = (Bitmap)Image.FromStream(ms2);
                                    pbUserPfp.Image = _imgFactory.CreateProfileImage(background: img,
                                        cosmetic: cosmeticImg);
                                }
                            }
                            else
                            {
                                pbUserPfp.Image =
                                    _imgFactory.CreateProfileImage(background: img, cosmetic: null);
                            }
                        }
                    }
                    else if (cosmeticData != null)
                    {
                        using (MemoryStream ms = new(cosmeticData))
                        {
                            var img = (Bitmap)Image.FromStream(ms);
                            pbUserPfp.Image = _imgFactory.CreateProfileImage(background: null, cosmetic: img);
                        }
                    }
                }
            }));
        });
        // OpenFileDialog needs a single-threaded apartment, and the apartment state has to be set
        // before Start.
        pickerThread.SetApartmentState(ApartmentState.STA);
        pickerThread.Start();
    }

    #endregion

    #region Sign Out

    /// <summary>
    /// Asks for confirmation; only Yes signs out.
    /// </summary>
    private void llblSignOut_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        DialogResult r = MessageBox.Show(
            "Are You Sure You Want To Sign Out?\nThis Deletes Your session.token, Requiring You To Sign In Again",
            "are you sure...?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        if (r == DialogResult.Yes)
        {
            // Removes the stored token so the next launch asks for login. The process then exits
            // instead of resetting this window to its signed-out state.
            _credService.DeleteAccessToken();
            Environment.Exit(0);
        }
    }

    #endregion

    #region Edit Profile

    /// <summary>
    /// Only a Yes result from ProfileEdit reloads the avatar; any other result leaves the picture
    /// box untouched.
    /// </summary>
    private async void llblEditProfile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        ProfileEdit form = new(_apiService);
        if (form.ShowDialog() == DialogResult.Yes)
        {
            ServiceResponse<byte[]?> pfpRes = await _apiService.GetUserProfilePic(_apiService.CurrentUser.Id);
            byte[]? cosmeticData = await GetCosmeticImage(_apiService.CurrentUser.ActiveProfileCosmetic);

            if (pfpRes.Success && pfpRes.Data is not null)
            {
                using (MemoryStream ms = new(pfpRes.Data))
                {
                    var img = (Bitmap)Image.FromStream(ms);

                    if (cosmeticData != null)
                    {
                        using (MemoryStream ms2 = new(cosmeticData))
                        {
                            var cosmeticImg = (Bitmap)Image.FromStream(ms2);

                            this.pbUserPfp.Image = _imgFactory.CreateProfileImage(background: img, cosmetic: cosmeticImg);
                        }
                    }
                    else
                    {

                        this.pbUserPfp.Image = _imgFactory.CreateProfileImage(background: img, cosmetic: null);
                    }
                }
            }
            else if (cosmeticData != null)
            {
                using (MemoryStream ms = new(cosmeticData))
                {
                    var img = (Bitmap)Image.FromStream(ms);
                    pbUserPfp.Image = _imgFactory.CreateProfileImage(background: null, cosmetic: img);
                }
            }
        }
    }

    #endregion

    #region Change Status

    /// <summary>
    /// Keeps exactly one of the four status items checked and sends the chosen status to the
    /// gateway as its integer value.
    /// </summary>
    private async void ctxmChangeStatus_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
        if (e.ClickedItem is not null)
        {
            UserStatus newStatus = UserStatus.Unknown;
            // Matched on the designer item names; Invisible is sent as Offline. A name outside
            // these four leaves Unknown, which is still sent.
            switch (e.ClickedItem.Name)
            {
                case "onlineToolStripMenuItem":
                    newStatus = UserStatus.Online;
                    onlineToolStripMenuItem.Checked = true;
                    awayToolStripMenuItem.Checked = false;
                    doNotDisturbToolStripMenuItem.Checked = false;
                    invisibleToolStripMenuItem.Checked = false;
                    break;
                case "awayToolStripMenuItem":
                    newStatus = UserStatus.Away;
                    onlineToolStripMenuItem.Checked = false;
                    awayToolStripMenuItem.Checked = true;
                    doNotDisturbToolStripMenuItem.Checked = false;
                    invisibleToolStripMenuItem.Checked = false;
                    break;
                case "doNotDisturbToolStripMenuItem":
                    newStatus = UserStatus.DoNotDisturb;
                    onlineToolStripMenuItem.Checked = false;
                    awayToolStripMenuItem.Checked = false;
                    doNotDisturbToolStripMenuItem.Checked = true;
                    invisibleToolStripMenuItem.Checked = false;
                    break;
                case "invisibleToolStripMenuItem":
                    newStatus = UserStatus.Offline;
                    onlineToolStripMenuItem.Checked = false;
                    awayToolStripMenuItem.Checked = false;
                    doNotDisturbToolStripMenuItem.Checked = false;
                    invisibleToolStripMenuItem.Checked = true;
                    break;
            }

            // The check marks are already updated before this send completes, and its outcome is
            // not read.
            await _gatewayService.UpdateStatus((int)newStatus);
        }
    }

    #endregion

    #region Room List

    /// <summary>
    /// Opens room creation modally. The room panel is updated by the gateway's room-list event or
    /// the Refresh menu, not here.
    /// </summary>
    private void btnAddRoom_Click(object sender, EventArgs e)
    {
        CreateRoom myForm = new(_apiService);
        myForm.ShowDialog();
    }

    #endregion

    #region Currency

    private async void llblClaimSpin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // The spinner dialog decides the prize. Only an OK result with more than zero tokens
        // reaches the server.
        CurrencyJackpotSpinner spinner = new();
        DialogResult spinResult = spinner.ShowDialog();
        if (spinResult == DialogResult.OK)
        {
            if (spinner.TokensWon > 0)
            {
                // On success, the balance is read again from CurrentUser and the link is hidden,
                // so it is not offered again until the next login decides visibility.
                ServiceResponse<User> res =
                    await _apiService.AddCurrencyToCurrentUser(spinner.TokensWon, true);
                if (res.Success)
                {
                    // N0 adds group separators and no decimals; for example 12345 shows as 12,345
                    // under an English culture.
                    lblCurrencyAmount.Text = _apiService.CurrentUser.CurrencyAmount.ToString("N0");
                    llblClaimSpin.Visible = false;
                }
                else
                {
                    MessageBox.Show(
                        "We Were Unable To Claim Your Prize At This Time. Please Try Again Later.",
                        "Uh Oh.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }

    #endregion

    #region Users

    /// <summary>
    /// Opens a profile for the double-clicked directory entry, with its picture and, when set, its
    /// cosmetic.
    /// </summary>
    private async void lbUserDirectory_DoubleClick(object sender, EventArgs e)
    {
        if (lvUserDirectory.SelectedItems.Count > 0)
        {
            // MultiSelect is off, so [^1] is the one selected item.
            var selectedItemString = lvUserDirectory.SelectedItems[^1].Text;

            if (selectedItemString is not null)
            {
                // The list view shows usernames only, so the matching DTO comes from
                // UserDirectory, which RefreshUsers fills alongside the list.
                var user = UserDirectory.FirstOrDefault(g => g.Username == selectedItemString);
                ServiceResponse<UserInformationDto> res = await _apiService.GetUserInformationAsync(user.Id);
                ServiceResponse<byte[]?> pfpRes = await _apiService.GetUserProfilePic(user.Id);
                byte[]? cosmeticData = null;

                // A cosmetic id of 0 means none, so no store lookup is made.
                if (user.ProfileCosmeticId != 0)
                {
                    cosmeticData = await GetCosmeticImage(user.ProfileCosmeticId);
                }

                // A missing picture is only logged; the profile still opens and receives the
                // failed response.
                if (pfpRes is not null && !pfpRes.Success)
                {
                    LoggingService.LogString("User Has No Profile Picture Or It Could Not Be Loaded.\n" +
                                             pfpRes.Message);
                }

                if (res.Data is not null && res.Success)
                {
                    LoggingService.LogString($"Opening Profile For User '{res.Data.Username}'");
                    Profile profile = new(res.Data, pfpRes, Contacts, _apiService, _gatewayService, cosmeticData);
                    profile.Show();
                }
            }
        }
    }

    #endregion

    #region Games List

    /// <summary>
    /// Opens the game form chosen by the selected item's tag; several game windows can be open at
    /// once because Show does not block.
    /// </summary>
    private void lvGames_DoubleClick(object sender, EventArgs e)
    {
        if (lvGames.SelectedItems.Count > 0)
        {
            // Tags come from the designer: StockMarketGame, GuessTheNumberGame and TicTacToeGame.
            // Any other tag reaches default and opens nothing.
            var selectedItemTag = (string)lvGames.SelectedItems[^1].Tag;
            switch (selectedItemTag)
            {
                case "StockMarketGame":
                    {
                        StockMarketGame form = new(_apiService);
                        form.Show();
                        break;
                    }

                case "GuessTheNumberGame":
                    {
                        GuessTheNumber form = new(_apiService);
                        form.Show();
                        break;
                    }

                case "TicTacToeGame":
                    {
                        // Only this game also receives the local Config.
                        TicTacToeGame form = new(_apiService, _config);
                        form.Show();
                        break;
                    }

                default:
                    break;
            }
        }
    }

    #endregion

    #region Refresh Tab

    /// <summary>
    /// Shared by the Refresh item of ctxmRefresh and the Refresh items of both admin menus; the
    /// selected tab picks which list reloads.
    /// </summary>
    private async void refreshToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Tab indices follow the order the designer adds the tabs: 0 Contacts, 1 Rooms, 2 Users, 3
        // Games, 4 Store. Games and Store have no branch here.
        if (tbcMain.SelectedIndex == 0)
        {
            await RefreshContactsList();
        }

        if (tbcMain.SelectedIndex == 1)
        {
            await RefreshRoomsList();
        }

        if (tbcMain.SelectedIndex == 2)
        {
            await RefreshUsers();
        }
    }

    #endregion

    #region Donation

    private void pbDonate_Click(object sender, EventArgs e)
    {
        DonationWindow form = new();
        form.Show();
    }

    #endregion

    #region Store/Currency Shop

    /// <summary>
    /// Fetches the store catalogue and rebuilds the store tab when the item count has changed;
    /// called after login and on every restore to Normal.
    /// </summary>
    private async Task RefreshStore()
    {
         var storeItems = await _apiService.GetStoreItems();
        if (storeItems is not null && storeItems.Success && storeItems.Data is not null)
        {
            // Equal counts are treated as up to date, so the rebuild is skipped. For example, 6
            // listed items and 6 returned keep the old list and thumbnails.
            if (lvStoreItems.Items.Count == storeItems.Data.Count)
            {
                return;
            }

            // The form may have closed during the fetch, and Invoke needs a live window handle.
            if (!IsHandleCreated || IsDisposed) return;

            if (InvokeRequired)
                Invoke(new Action(() => ApplyStoreItems(storeItems.Data)));
            else
                ApplyStoreItems(storeItems.Data);
        }
    }

    /// <summary>
    /// Declared async void so it fits an Action. The caller's Invoke therefore returns at the first
    /// await, before the items are built.
    /// </summary>
    private async void ApplyStoreItems(IEnumerable<StoreItem> storeItems)
    {
        // Thumbnails are cleared before the rebuild, because GetAndAddStoreThumbnail adds each
        // item's image again under its Id key.
        ilStoreThumbnails.Images.Clear();

        var builtItems = await BuildStoreListViewItemsAsync(storeItems);

        lvStoreItems.BeginUpdate();
        try      
        {
            // Cleared only now: a refresh that ran meanwhile has filled the list already.
            lvStoreItems.Items.Clear();
            lvStoreItems.Items.AddRange(builtItems.ToArray());
        }
        finally
        {
            lvStoreItems.EndUpdate();
        }
    }

    /// <summary>
    /// Downloads each thumbnail in turn before creating its item, so the image list already holds
    /// the key the item refers to. Time grows with the number of items.
    /// </summary>
    private async Task<List<ListViewItem>> BuildStoreListViewItemsAsync(IEnumerable<StoreItem> storeItems)
    {
        var items = new List<ListViewItem>();

        foreach (var item in storeItems)
        {
            
            await GetAndAddStoreThumbnail(item);
            // Name keeps the Id so lvStoreItems_DoubleClick can parse it back. ImageKey matches
            // the thumbnail key, and an item whose thumbnail failed shows no image.
            var listItem = new ListViewItem
            {
                Text = item.Name,
                Name = item.Id.ToString(),
                ImageKey = item.Id.ToString()
            };
            items.Add(listItem);
        }

        return items;
    }

    /// <summary>
    /// Shows the selected store item's details modally, then redraws the avatar when that dialog
    /// reports Yes.
    /// </summary>
    private async void lvStoreItems_DoubleClick(object sender, EventArgs e)
    {
        if (lvStoreItems.SelectedItems.Count > 0)
        {
            var selectedItem = lvStoreItems.SelectedItems[^1].Name;
            if (selectedItem is not null)
            {
                // Name holds the Id written by BuildStoreListViewItemsAsync, so int.Parse turns
                // "12" back into 12, and the full item is fetched fresh.
                var res = await _apiService.GetStoreItem(int.Parse(selectedItem));
                if (res is not null && res.Success && res.Data is not null)
                {
                    StoreItemDisplay form = new(res.Data, LoggingService, _apiService);
                    DialogResult result = form.ShowDialog();
                    // A Yes result reloads the current user's avatar with whichever cosmetic is
                    // now active.
                    if (result == DialogResult.Yes)
                    {
                        ServiceResponse<byte[]?> pfpRes = await _apiService.GetUserProfilePic(_apiService.CurrentUser.Id);
                        byte[]? cosmeticData = await GetCosmeticImage(_apiService.CurrentUser.ActiveProfileCosmetic);

                        if (pfpRes.Success && pfpRes.Data is not null)
                        {
                            using (MemoryStream ms = new(pfpRes.Data))
                            {
                                var img = (Bitmap)Image.FromStream(ms);

                                if (cosmeticData != null)
                                {
                                    using (MemoryStream ms2 = new(cosmeticData))
                                    {
                                        var cosmeticImg = (Bitmap)Image.FromStream(ms2);

                                        this.pbUserPfp.Image = _imgFactory.CreateProfileImage(
                                            background: img, cosmetic: cosmeticImg);
                                    }
                                }
                                else
                                {
                                    this.pbUserPfp.Image = _imgFactory.CreateProfileImage(background: img,
                                        cosmetic: null);
                                }
                            }
                        }
                        else if (cosmeticData != null)
                        {
                            using (MemoryStream ms = new(cosmeticData))
                            {
                                var img = (Bitmap)Image.FromStream(ms);
                                pbUserPfp.Image = _imgFactory.CreateProfileImage(background: null, cosmetic: img);
                            }
                        }
                    }
                }
            }
        }
    }

    #endregion

    #region Admin Features

    #region Room List

    /// <summary>
    /// Admin room menu entry; opens the same room creation dialog as btnAddRoom_Click.
    /// </summary>
    private void addRoomToolStripMenuItem_Click(object sender, EventArgs e)
    {
        CreateRoom myForm = new(_apiService);
        myForm.ShowDialog();
    }

    #endregion

    #region User List

    /// <summary>
    /// Sets which admin actions apply before the menu shows. With nothing selected, all three are
    /// disabled. The signed-in user's own row allows only copying the Id. Any other user enables
    /// all three. The menu opens in every case, since Cancel is never set.
    /// </summary>
    private void ctxmAdminUserList_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (lvUserDirectory.SelectedItems.Count > 0)
        {
            var selectedItemString = lvUserDirectory.SelectedItems[^1].Text;
            if (selectedItemString is not null)
            {
                if (selectedItemString == _apiService.CurrentUser.Username)
                {
                    deleteUserToolStripMenuItem.Enabled = false;
                    adminDirectMessageToolStripMenuItem.Enabled = false;
                    copyUserIDToClipboardToolStripMenuItem.Enabled = true;
                    return;
                }
            }
        }
        else
        {
            deleteUserToolStripMenuItem.Enabled = false;
            adminDirectMessageToolStripMenuItem.Enabled = false;
            copyUserIDToClipboardToolStripMenuItem.Enabled = false;
            return;
        }

        deleteUserToolStripMenuItem.Enabled = true;
        adminDirectMessageToolStripMenuItem.Enabled = true;
        copyUserIDToClipboardToolStripMenuItem.Enabled = true;
    }

    /// <summary>
    /// Copies the selected user's Id, looked up by username in UserDirectory.
    /// </summary>
    private void copyUserIDToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (lvUserDirectory.SelectedItems.Count > 0)
        {
            var itemSelected = lvUserDirectory.SelectedItems[^1].Text;

            if (itemSelected is not null)
            {
                var user = UserDirectory.FirstOrDefault(c => c.Username == itemSelected);
                if (user is not null)
                {
                    // Clipboard access needs an STA thread. The confirmation box appears without
                    // waiting for that thread to finish.
                    var clipboardThread = new Thread(() => System.Windows.Forms.Clipboard.SetText(user.Id));
                    clipboardThread.SetApartmentState(System.Threading.ApartmentState.STA);
                    clipboardThread.Start();
                    MessageBox.Show("Copied!");
                }
            }
        }
    }

    /// <summary>
    /// Deletes the selected user through the API after a warning prompt.
    /// </summary>
    private async void deleteUserToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (lvUserDirectory.SelectedItems.Count > 0)
        {
            var itemSelected = lvUserDirectory.SelectedItems[^1].Text;

            if (itemSelected is not null)
            {
                DialogResult r = MessageBox.Show(
                    "Are You Sure You Want To Delete This User?\n" +
                    "This should only be done as a last resort. You should take the proper percautions to ensure the user cannot make a new account.\nProper moderation tools are coming soon.\n" +
                    "Doing this will also log out the user if they are logged in.",
                    "are you sure...?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (r == DialogResult.Yes)
                {
                    // The lookup happens after confirmation, so a user no longer in UserDirectory
                    // by then gets the unknown-user message.
                    var user = UserDirectory.FirstOrDefault(i => i.Username == itemSelected);
                    if (user is not null)
                    {
                        // Only a non-null, successful response counts as deleted; the lists are
                        // not refreshed here.
                        var res = await _apiService.DeleteUserById(user.Id);
                        if (res is not null && res.Success)
                        {
                            MessageBox.Show("User Deleted!");
                        }
                        else
                        {
                            MessageBox.Show("There was an error deleting the user. Try Again?", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("This user is unknown. They may have already been deleted.");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Opens a direct conversation with the selected user, using freshly fetched user information.
    /// </summary>
    private async void adminDirectMessageToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (lvUserDirectory.SelectedItems.Count > 0)
        {
            var itemSelected = lvUserDirectory.SelectedItems[^1].Text;

            if (itemSelected is not null)
            {
                var user = UserDirectory.FirstOrDefault(i => i.Username == itemSelected);
                if (user is not null)
                {
                    var res = await _apiService.GetUserInformationAsync(user.Id);
                    if (res is not null && res.Success && res.Data is not null)
                    {
                        // A null message opens an empty conversation, while the incoming-message
                        // path passes the received message.
                        DirectMessage form = new(_gatewayService, _apiService, res.Data, null);
                        form.Show();
                    }
                }
            }
        }
    }

    #endregion

    #endregion

    /// <summary>
    /// Runs only when the API service holds both a current user and a session token. It attaches
    /// every gateway and API handler, starts the hub connection, and builds the signed-in UI only
    /// if the hub reports Connected. That UI covers the header, the store, the avatar, the status
    /// check marks, the spin link, the start-minimised option and the admin menus. When either
    /// precondition fails, nothing happens and no message is shown.
    /// </summary>
    async Task OnSuccessfulLogin()
    {
        if (_apiService.CurrentUser != null)
        {
            if (_apiService.SessionToken != null)
            {
                LoggingService.LogString($"Logged In As '{_apiService.CurrentUser.Username}'");
                LoggingService.LogString($"Starting SignalR Connection...");

                // Handlers are attached before StartAsync, so events raised while the connection
                // starts, such as the server config, already reach this form.
                _gatewayService.OnServerReconnecting += _gatewayService_OnServerReconnecting;
                _gatewayService.OnServerReconnected += _gatewayService_OnServerReconnected;
                _gatewayService.OnServerDisconnect += _gatewayService_OnServerDisconnect;
                _gatewayService.OnDirectMessageReceived += _gatewayService_OnDirectMessageReceived;
                _gatewayService.OnRefreshUserListsReceived += _gatewayService_OnRefreshUserListReceived;
                _gatewayService.OnRefreshRoomListReceived += _gatewayService_OnRefreshRoomListReceived;
                _gatewayService.OnRefreshContactsListReceived += _gatewayService_OnRefreshContactsListReceived;
                _gatewayService.OnServerConfigReceived += _gatewayService_OnServerConfigReceived;
                _gatewayService.OnUserForceLogout += _gatewayService_OnUserForceLogout;
                _apiService.OnCurrentUserUpdate += _apiService_OnCurrentUserUpdate;

                await _gatewayService.StartAsync();
                // If the connection does not reach Connected, the UI stays disabled and nothing
                // further is built, though the handlers stay attached.
                if (_gatewayService.HubConnection is not null && _gatewayService.HubConnection.State == HubConnectionState.Connected)
                {
                    LoggingService.LogString("Connected To SignalR Succesfully.");

                    LoggingService.LogString("Building UI...");
                    llblSignIn.Visible = false;
                    lblWelcome.Text = "Welcome, " + _apiService.CurrentUser.Username;
                    lblCurrencyAmount.Visible = true;
                    pbCurrencyIcon.Visible = true;
                    lblCurrencyAmount.Text = _apiService.CurrentUser.CurrencyAmount.ToString("N0");
                    llblSignOut.Visible = true;
                    llblEditProfile.Visible = true;
                    tbcMain.Enabled = true;

                    // The store is loaded here. Users, rooms and contacts come from gateway
                    // refresh events, the Resize refresh and the Refresh menu.
                    await RefreshStore();
                    // Load current user's profile pic
                    ServiceResponse<byte[]?> pfpRes = await _apiService.GetUserProfilePic(_apiService.CurrentUser.Id);
                    byte[]? cosmeticData = await GetCosmeticImage(_apiService.CurrentUser.ActiveProfileCosmetic);

                    if (pfpRes.Success && pfpRes.Data is not null)
                    {
                        using (MemoryStream ms = new(pfpRes.Data))
                        {
                            var img = (Bitmap)Image.FromStream(ms);

                            if (cosmeticData != null)
                            {
                                using (MemoryStream ms2 = new(cosmeticData))
                                {
                                    var cosmeticImg = (Bitmap)Image.FromStream(ms2);

                                    pbUserPfp.Image = _imgFactory.CreateProfileImage(background: img,
                                        cosmetic: cosmeticImg);
                                }
                            }
                            else
                            {
                                pbUserPfp.Image = _imgFactory.CreateProfileImage(background: img, cosmetic: null);
                            }
                        }
                    }
                    else if (cosmeticData != null)
                    {
                        using (MemoryStream ms = new(cosmeticData))
                        {
                            var img = (Bitmap)Image.FromStream(ms);
                            pbUserPfp.Image = _imgFactory.CreateProfileImage(background: null, cosmetic: img);
                        }
                    }

                    // Mirrors the stored status in the status menu. A value outside these four
                    // leaves every item unchecked.
                    switch ((UserStatus)_apiService.CurrentUser.Status)
                    {
                        case UserStatus.Online:
                            onlineToolStripMenuItem.Checked = true;
                            awayToolStripMenuItem.Checked = false;
                            doNotDisturbToolStripMenuItem.Checked = false;
                            invisibleToolStripMenuItem.Checked = false;
                            break;
                        case UserStatus.Away:
                            onlineToolStripMenuItem.Checked = false;
                            awayToolStripMenuItem.Checked = true;
                            doNotDisturbToolStripMenuItem.Checked = false;
                            invisibleToolStripMenuItem.Checked = false;
                            break;
                        case UserStatus.DoNotDisturb:
                            onlineToolStripMenuItem.Checked = false;
                            awayToolStripMenuItem.Checked = false;
                            doNotDisturbToolStripMenuItem.Checked = true;
                            invisibleToolStripMenuItem.Checked = false;
                            break;
                        case UserStatus.Offline:
                            onlineToolStripMenuItem.Checked = false;
                            awayToolStripMenuItem.Checked = false;
                            doNotDisturbToolStripMenuItem.Checked = false;
                            invisibleToolStripMenuItem.Checked = true;
                            break;
                    }

                    // The spin link shows when the current UTC time is past LastCurrencySpin, or
                    // when that value equals default(DateTime), that is, never set.
                    if (DateTime.UtcNow > _apiService.CurrentUser.LastCurrencySpin.ToUniversalTime() ||
                        _apiService.CurrentUser.LastCurrencySpin == new DateTime())
                    {
                        llblClaimSpin.Visible = true;
                    }
                    else
                    {
                        llblClaimSpin.Visible = false;
                    }

                    // Minimising raises Resize, which hides the window to the tray when
                    // MinimizeToTray is on.
                    if (_config.StartMinimized)
                    {
                        WindowState = FormWindowState.Minimized;
                    }

                    // Role is compared with the exact string "Admin". Admins get menus with
                    // copy-Id, delete and direct-message actions in place of ctxmRefresh on users
                    // and rooms; contacts keep ctxmRefresh.
                    if (this._apiService.CurrentUser.Role == "Admin")
                    {
                        LoggingService.LogString(
                            "Current User Is An Admin. Using Admin Context Menu Strips...");
                        this.lvUserDirectory.ContextMenuStrip = ctxmAdminUserList;
                        this.flpRooms.ContextMenuStrip = ctxmAdminRoomList;
                    }

                    LoggingService.LogString("Client Ready");
                }
            }
        }
    }

    #region Refresh Lists

    /// <summary>
    /// Reloads the user directory tab and the UserDirectory list from the full user list.
    /// </summary>
    private async Task RefreshUsers()
    {
        LoggingService.LogString("Refreshing All Users List...");
        if (IsHandleCreated && !IsDisposed)
        {
            // The whole fetch-and-fill runs through Invoke on the UI thread, and the returned task
            // is awaited, so callers continue only after the list is rebuilt.
            await (Task)Invoke(async () =>
            {
                var allUsersRes = await _apiService.GetAllUsersAsync();
                if (allUsersRes is not null)
                {
                    if (allUsersRes.Success && allUsersRes.Data is not null)
                    {
                        // Both collections are cleared and refilled together, so every listed
                        // username has its DTO in UserDirectory for the handlers that look it up.
                        lvUserDirectory.Items.Clear();
                        UserDirectory.Clear();

                        foreach (var curUser in allUsersRes.Data)
                        {
                            // Status is used as an image index into ilStatusIcons: 0 Offline, 1
                            // Online, 2 Away, 3 DND. For example, status 2 draws the Away icon.
                            lvUserDirectory.Items.Add(curUser.Username, curUser.Status);
                            UserDirectory.Add(curUser);
                        }

                        // Full user models are logged only with a debugger attached or
                        // EnableDebugLogs set.
                        if (System.Diagnostics.Debugger.IsAttached || _config.EnableDebugLogs)
                        {
                            LoggingService.LogModel(allUsersRes.Data);
                        }
                    }
                }
            });
        }
    }

    /// <summary>
    /// Reloads the rooms panel from the server list plus a local Lobby entry, guarded against
    /// overlapping runs.
    /// </summary>
    private async Task RefreshRoomsList()
    {
        LoggingService.LogString("Refreshing Rooms List...");
        if (!IsHandleCreated || IsDisposed)
        {
            return;
        }

        // WaitAsync(0) tries the lock without waiting. If another rooms refresh is running, this
        // call returns at once and its request is dropped rather than queued.
        if (!await _roomsRefreshLock.WaitAsync(0))
        {
            return;
        }

        List<Room> uniqueRooms;
        try
        {
            var res = await _apiService.GetAllRoomsAsync();
            if (!res.Success || res.Data is null)
            {
                return;
            }

            // The Lobby has no server record, so it is appended locally with Id LOBBY before
            // duplicates are removed.
            res.Data.Add(new Room { Id = "LOBBY", Name = "Lobby" });
            // GroupBy keeps the first room per Id in list order. Server rooms come before the
            // appended Lobby, so a server room with Id LOBBY would win over it.
            uniqueRooms = res.Data
                .GroupBy(r => r.Id)
                .Select(g => g.First())
                .ToList();

            // Invoke blocks until ApplyRooms finishes, so the lock is released only after the
            // panel is rebuilt.
            if (InvokeRequired)
                Invoke(new Action(() => ApplyRooms(uniqueRooms)));
            else
                ApplyRooms(uniqueRooms);
        }
        finally
        {
            // Released on every path, including the early return when the fetch fails.
            _roomsRefreshLock.Release();
        }
    }

    /// <summary>
    /// Replaces RoomList and rebuilds one RoomEntryControl per room; it must run on the UI thread,
    /// as RefreshRoomsList arranges.
    /// </summary>
    private void ApplyRooms(List<Room> newRooms)
    {

        RoomList.Clear();
        RoomList.AddRange(newRooms.DistinctBy(r => r.Id));

        // Controls are built from a copy, so a change to the public RoomList during the loop does
        // not disturb it.
        var snapshotRooms = RoomList.ToList();

        // Layout is suspended while every entry is removed and re-added, and it resumes once at
        // the end.
        flpRooms.SuspendLayout();
        flpRooms.Controls.Clear();

        foreach (Room room in snapshotRooms)
        {
            var roomEntry = new RoomEntryControl
            {
                RoomName = room.Name,
                RoomUserCount = room.UserCount
            };

            if (room.Id == "LOBBY")
            {
                roomEntry.HideUserCount = true;
            }

            roomEntry.Margin = new Padding(0, 4, 0, 4);
            // Each entry fills the panel's client width minus its horizontal padding; with no
            // padding, a client width of 334 gives entries 334 wide.
            roomEntry.Width = flpRooms.ClientSize.Width - flpRooms.Padding.Horizontal;
            // Each new entry gets this handler; the previous entries were removed by
            // Controls.Clear above.
            roomEntry.OnRoomDoubleClicked += OnRoomDoubleClicked;

            flpRooms.Controls.Add(roomEntry);
        }

        flpRooms.ResumeLayout(true);
    }

    /// <summary>
    /// Reloads the contacts panel, guarded against overlapping runs the same way as the rooms
    /// refresh.
    /// </summary>
    private async Task RefreshContactsList()
    {
        // Same try-acquire as rooms: an overlapping contacts refresh returns immediately.
        if (!await _contactsRefreshLock.WaitAsync(0))
        {
            return;
        }

        try
        {
            ServiceResponse<List<Contact>> contactsRes = await _apiService.GetCurrentUserContacts();
            if (!contactsRes.Success || contactsRes.Data is null)
            {
                return;
            }
            // The Func<Task> runs on the UI thread and its task is awaited, so the lock stays held
            // until every contact control has been built.
            if (InvokeRequired)
                await (Task)Invoke(new Func<Task>(() => ApplyContacts(contactsRes.Data)));
            else
                await ApplyContacts(contactsRes.Data);
        }
        finally
        {
            _contactsRefreshLock.Release();
        }
    }



    /// <summary>
    /// Updates the request label, replaces Contacts and rebuilds the panel. It runs on the UI
    /// thread, and it awaits network calls between control additions.
    /// </summary>
    private async Task ApplyContacts(List<Contact> newContacts)
    {
        // Shows the flashing request label when any contact names the current user as UserId with
        // Pending status, that is, a request someone else sent.
        this.lblRequestNotif.Visible = newContacts.Any(e => e.UserId == _apiService.CurrentUser.Id
            && e.UserStatus == Contact.ContactStatus.Pending);

        Contacts.Clear();
        // Duplicates by contact Id are dropped, keeping the first.
        Contacts.AddRange(newContacts.DistinctBy(c => c.Id));

        var snapshotContacts = Contacts.ToList();

        flpContacts.SuspendLayout();
        flpContacts.Controls.Clear();

        // Controls are built one at a time, each awaiting its own user and picture requests, so a
        // long list takes correspondingly longer.
        foreach (Contact item in snapshotContacts)
        {
            ContactEntryControl ctrl = await BuildContactControl(item);
            // BuildContactControl returns null when user data could not be loaded. Such contacts
            // are left out of the panel but stay in Contacts.
            if (ctrl is not null)
                flpContacts.Controls.Add(ctrl);
        }

        flpContacts.ResumeLayout(true);
    }

    /// <summary>
    /// Builds one contact row: it finds the other party, fetches their information and picture, and
    /// labels the row by request state.
    /// </summary>
    private async Task<ContactEntryControl> BuildContactControl(Contact contact)
    {
        ServiceResponse<UserInformationDto>? user = null;
        // A contact row joins two users. If the current user owns it, the other side is UserId; if
        // the current user is UserId, the other side is OwnerId.
        if (contact.OwnerId == _apiService.CurrentUser.Id)
        {
            user = await _apiService.GetUserInformationAsync(contact.UserId);
        }
        else if (contact.UserId == _apiService.CurrentUser.Id)
        {
            user = await _apiService.GetUserInformationAsync(contact.OwnerId);
        }

        var ctrl = new ContactEntryControl();

        if (user.Data is not null)
        {
            // Status colours: Offline gray, Online light green, Away gold, DoNotDisturb red. Other
            // values keep the control's default.
            switch ((UserStatus)user.Data.Status)
            {
                case UserStatus.Offline:
                    ctrl.StatusColor = Color.Gray;
                    break;
                case UserStatus.Online:
                    ctrl.StatusColor = Color.LightGreen;
                    break;
                case UserStatus.Away:
                    ctrl.StatusColor = Color.Gold;
                    break;
                case UserStatus.DoNotDisturb:
                    ctrl.StatusColor = Color.Red;
                    break;
            }

            // Outgoing side: OwnerStatus Requested marks a request this user sent, and Accepted
            // marks a confirmed contact.
            if (contact.OwnerId == _apiService.CurrentUser.Id)
            {
                switch (contact.OwnerStatus)
                {
                    case Contact.ContactStatus.Requested:
                        ctrl.Username = user.Data.Username + " [Request Sent]";
                        await AddProfilePicToList(user.Data.Id);
                        // Falls back to index 0, the DEFAULT picture, when no image is stored
                        // under this user's Id.
                        ctrl.Avatar = ilProfilePics.Images[user.Data.Id] ?? ilProfilePics.Images[0];
                        break;
                    case Contact.ContactStatus.Accepted:
                        ctrl.Username = user.Data.Username;
                        await AddProfilePicToList(user.Data.Id);
                        ctrl.Avatar = ilProfilePics.Images[user.Data.Id] ?? ilProfilePics.Images[0];
                        break;
                }
            }
            else if (contact.UserId == _apiService.CurrentUser.Id)
            {
                // Incoming side: UserStatus Pending is a request waiting for this user's answer.
                switch (contact.UserStatus)
                {
                    case Contact.ContactStatus.Pending:
                        ctrl.Username = user.Data.Username + " [Contact Request]";
                        await AddProfilePicToList(user.Data.Id);
                        ctrl.Avatar = ilProfilePics.Images[user.Data.Id] ?? ilProfilePics.Images[0];
                        // Plays on every refresh that still finds the request pending, not only
                        // the first time.
                        AudioService.PlaySoundEffect("sndContactRequest");
                        break;
                    case Contact.ContactStatus.Accepted:
                        ctrl.Username = user.Data.Username;
                        await AddProfilePicToList(user.Data.Id);
                        ctrl.Avatar = ilProfilePics.Images[user.Data.Id] ?? ilProfilePics.Images[0];
                        break;
                }
            }
            ctrl.Margin = new Padding(0, 4, 0, 4);
            // With the padding of 8 set in Load, Horizontal is 16, so a client width of 334 gives
            // rows 318 wide.
            ctrl.Width = flpContacts.ClientSize.Width - flpContacts.Padding.Horizontal;
            ctrl.ContactDoubleClicked += Ctrl_ContactDoubleClicked;
            return ctrl;
        }
        return null;
    }

    /// <summary>
    /// Opens the profile of the double-clicked contact, loading picture and cosmetic like the
    /// directory handler.
    /// </summary>
    private async void Ctrl_ContactDoubleClicked(object? sender, EventArgs e)
    {
        ContactEntryControl control = sender as ContactEntryControl;
        string? selectedUser = control?.Username;

        if (selectedUser is not null)
        {
            // Strips the suffixes added by BuildContactControl: "alice [Request Sent]" becomes
            // "alice" before the UserDirectory lookup.
            if (selectedUser.Contains('['))
            {
                selectedUser = selectedUser.Split('[')[0].Trim();
            }

            // The user's Id comes from UserDirectory, which RefreshUsers fills.
            var user = UserDirectory.FirstOrDefault(g => g.Username == selectedUser);
            ServiceResponse<UserInformationDto> res = await _apiService.GetUserInformationAsync(user.Id);
            ServiceResponse<byte[]?> pfpRes = await _apiService.GetUserProfilePic(user.Id);
            byte[]? cosmeticData = null;

            if (user.ProfileCosmeticId != 0)
            {
                // Same steps as GetCosmeticImage: look up the store item for its AssetUrl, then
                // download the bytes. A failed status is only logged.
                var cosmeticItemRes = await _apiService.GetStoreItem(user.ProfileCosmeticId);
                if (cosmeticItemRes is not null && cosmeticItemRes.Success && cosmeticItemRes.Data is not null)
                {
                    using HttpClient client = new();
                    using HttpResponseMessage response = await client.GetAsync(cosmeticItemRes.Data.AssetUrl);
                    if (response.IsSuccessStatusCode)
                    {
                        cosmeticData = await response.Content.ReadAsByteArrayAsync();
                    }
                    else
                    {
                        LoggingService.LogString(
                            $"Could Not Get User Cosmetic.\nStatus Code: {response.StatusCode}");
                    }
                }
            }

            if (pfpRes is not null && !pfpRes.Success)
            {
                LoggingService.LogString("User Has No Profile Picture Or It Could Not Be Loaded.\n" +
                                         pfpRes.Message);
            }

            if (res.Data is not null && res.Success)
            {
                LoggingService.LogString($"Opening Profile For User '{res.Data.Username}'");
                Profile profile = new(res.Data, pfpRes, Contacts, _apiService, _gatewayService, cosmeticData);
                profile.Show();
            }
        }
    }

    #endregion

    /// <summary>
    /// Blinks the contact-request label between red and blue for as long as the form has a live
    /// handle.
    /// </summary>
    private async Task StartRequestNotifBlankLoop(Label label)
    {
        while (IsHandleCreated && !this.IsDisposed)
        {
            // Each pass runs on the UI thread: red, half a second, blue, half a second, so one
            // cycle takes about one second. The colours alternate even while the label is hidden.
            await (Task)Invoke(async () =>
            {
                label.ForeColor = Color.Red;
                await Task.Delay(500);
                label.ForeColor = Color.Blue;
                await Task.Delay(500);
            });
        }
    }

    /// <summary>
    /// Caches one user's profile picture in ilProfilePics under the user's Id, for
    /// BuildContactControl to read back.
    /// </summary>
    private async Task AddProfilePicToList(string userId)
    {
        ServiceResponse<byte[]?> pfpRes = await _apiService.GetUserProfilePic(userId);
        if (pfpRes is not null)
        {
            if (pfpRes.Success && pfpRes.Data is not null)
            {
                // Replaces the picture of an earlier refresh, so the list holds one per user; the
                // stream stays open for the image list to draw from.
                this.ilProfilePics.Images.RemoveByKey(userId);
                this.ilProfilePics.Images.Add(userId, Image.FromStream(new MemoryStream(pfpRes.Data)));
            }
            else
            {
                // A failed or empty picture leaves any entry from an earlier refresh in place. The
                // caller falls back to DEFAULT only when no entry exists.
                LoggingService.LogString($"User Has No Profile Picture Or It Could Not Be Loaded.\n{pfpRes.Message}");
            }
        }
    }

    /// <summary>
    /// Downloads one store thumbnail and adds it to ilStoreThumbnails; failures are logged instead
    /// of thrown.
    /// </summary>
    private async Task GetAndAddStoreThumbnail(StoreItem item)
    {
        // Any exception, such as a network failure or an undecodable image, is logged and
        // swallowed, so the rest of the store list is still built.
        try
        {
            using (HttpClient client = new())
            {
                HttpResponseMessage? res = await client.GetAsync(item.ThumbnailUrl);
                if (res is not null && res.IsSuccessStatusCode)
                {
                    // The image list may draw the image after this returns, so its stream stays open.
                    Stream stream = new MemoryStream(await res.Content.ReadAsByteArrayAsync());
                    Image img = Image.FromStream(stream);
                    // Keyed by the item Id as a string, the same key BuildStoreListViewItemsAsync
                    // puts in ImageKey.
                    this.ilStoreThumbnails.Images.Add(item.Id.ToString(), img);
                }
                else
                {
                    if (res is not null)
                    {
                        LoggingService.LogString(
                            $"Store Item Thumbnail Could Not Be Loaded Due To Status Code {res.StatusCode}");
                    }
                    else
                    {
                        LoggingService.LogString("Store Item Thumbnail Could Not Be Loaded");
                    }
                }

                client.Dispose();
            }
        }
        catch (Exception ex)
        {
            LoggingService.LogString("Store Item Thumbnail Could Not Be Loaded\n" + ex.Message);
        }
    }

    /// <summary>
    /// Returns the raw bytes of a cosmetic's asset image, or null when there is none or it cannot
    /// be fetched.
    /// </summary>
    private async Task<byte[]?> GetCosmeticImage(int profileCosmeticId)
    {
        // Ids of 0 or below mean no cosmetic and return null without any request.
        if (profileCosmeticId > 0)
        {
            var res = await _apiService.GetStoreItem(profileCosmeticId);
            if (res is not null && res.Success && res.Data is not null)
            {
                using HttpClient client = new();
                using HttpResponseMessage response = await client.GetAsync(res.Data.AssetUrl);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsByteArrayAsync();
                }

                // A failed download is logged and falls through to return null, as does a failed
                // store lookup.
                LoggingService.LogString($"Could Not Get User Cosmetic.\nStatus Code: {response.StatusCode}");
            }
        }

        return null;
    }

    #region Public Methods

    /// <summary>
    /// Public so other forms can refresh the header balance after changing it; Invoke lets it be
    /// called from any thread.
    /// </summary>
    public void RefreshCurrencyCounter()
    {
        if (IsHandleCreated && !IsDisposed)
        {
            this.Invoke(new Action(() =>
            {
                lblCurrencyAmount.Text = _apiService.CurrentUser.CurrencyAmount.ToString("N0");
            }));
        }
    }

    #endregion

    #region SignalR

    /// <summary>
    /// Handles a closed hub connection by retrying, then asking the user through ConnectionClosed
    /// whether to keep trying or exit.
    /// </summary>
    private async void _gatewayService_OnServerDisconnect(object? sender, EventArgs e)
    {
        LoggingService.LogString("Disconnected From SignalR");
        // FormClosed sets DialogResult to OK before stopping the gateway, so a disconnect caused
        // by closing is ignored here.
        if (this.DialogResult == DialogResult.OK)
        {
            return;
        }

        ServerConnectionClosedEventArgs args = (ServerConnectionClosedEventArgs)e;
        if (args.Error is not null)
        {
            LoggingService.LogString(args.Error.Message + "\n" + args.Error.StackTrace);
        }

        // One immediate restart attempt. When it connects, the tabs are re-enabled through
        // BeginInvoke, which does not wait.
        await _gatewayService.StopAsync();
        await _gatewayService.StartAsync();
        if (_gatewayService.HubConnection is not null && _gatewayService.HubConnection.State == HubConnectionState.Connected)
        {
            this.BeginInvoke(new Action(() =>
            {
                this.tbcMain.Enabled = true;
                this.lblConnectionLost.Visible = false;
            }));
        }
        else
        {
            // If that fails, the ConnectionClosed dialog asks what to do; any answer but OK exits
            // the process.
            ConnectionClosed frmConnectionClosed = new();
            DialogResult result = frmConnectionClosed.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Retries until connected. Each failure updates the dialog's status text and shows
                // it again, and a non-OK answer exits. The loop also ends if HubConnection becomes
                // null.
                while (_gatewayService.HubConnection is not null)
                {
                    await _gatewayService.StopAsync();
                    await _gatewayService.StartAsync();
                    if (_gatewayService.HubConnection.State == HubConnectionState.Connected)
                    {
                        this.Invoke(new Action(() =>
                        {
                            this.tbcMain.Enabled = true;
                            this.lblConnectionLost.Visible = false;
                        }));
                        return;
                    }

                    frmConnectionClosed.StatusLabel.Text = "Couldn't Reconnect. The Server Could Be Down.";
                    result = frmConnectionClosed.ShowDialog();
                    if (result != DialogResult.OK)
                    {
                        Environment.Exit(0);
                    }
                }
            }
            else
            {
                Environment.Exit(0);
            }
        }
    }

    /// <summary>
    /// Logs every server config received, but acts only on the first non-null one.
    /// </summary>
    private async void _gatewayService_OnServerConfigReceived(object? sender, EventArgs e)
    {
        ServerConfigEventArgs args = (ServerConfigEventArgs)e;
        LoggingService.LogString("Server Config Received");
        LoggingService.LogModel(args.ServerConfig);
        if (_serverConfig is not null) // only do this once at the start
            return;
        if (args.ServerConfig is not null)
        {
            _serverConfig = args.ServerConfig;
            // A server marked as down shows its message, stops and disposes the connection if it
            // is connected, and exits.
            if (args.ServerConfig.IsDown)
            {
                LoggingService.LogString("Server Is Marked As Down");
                MessageBox.Show(
                    "Sorry, This Server Is Currently Down.\nMessage: " + args.ServerConfig.IsDownMessage +
                    "\n\nPlease Try Again Later");
                if (_gatewayService.HubConnection is not null && _gatewayService.HubConnection.State == HubConnectionState.Connected)
                {
                    await _gatewayService.StopAsync();
                    await _gatewayService.DisposeAsync();
                }
                Environment.Exit(0);
            }
        }
    }

    /// <summary>
    /// Routes an incoming direct message to an open conversation with the sender, or opens a new
    /// one.
    /// </summary>
    private void _gatewayService_OnDirectMessageReceived(object? sender, EventArgs e)
    {
        DirectMessageEventArgs args = (DirectMessageEventArgs)e;
        LoggingService.LogString($"Direct Message Received From '{args.User.Username}'");
        // Searches the open forms for one named DirectMessage whose User Id matches the sender;
        // each such form is cast to DirectMessage to compare Ids.
        DirectMessage dm = (DirectMessage)Application.OpenForms.Cast<Form>().FirstOrDefault(i => i.Name == "DirectMessage" && ((DirectMessage)i).User.Id == args.User.Id);
        if (dm is not null)
        {
            // An open conversation just gets the line "username: content" added to its Messages.
            dm.Messages.Add($"{args.User.Username}: {args.Message.Content}");
        }
        else
        {
            // Otherwise a new conversation opens modally from a thread-pool task, so this handler
            // returns without waiting for it to close.
            Task.Run(new DirectMessage(_gatewayService, _apiService, args.User, args.Message).ShowDialog);
        }
    }

    /// <summary>
    /// The server logged this user out: tell the user, stop the gateway, remove the token and exit.
    /// </summary>
    private async void _gatewayService_OnUserForceLogout(object? sender, EventArgs e)
    {
        MessageBox.Show($"Connection To Server Lost. You Were Logged Out.\nTry Signing In Again.\nThe Application Will Now Close.", "oops.", MessageBoxButtons.OK, MessageBoxIcon.Error);
        await _gatewayService.StopAsync();
        // The token file is checked as ./session.token relative to the current directory. This
        // path deletes it directly, unlike Sign Out, which goes through the credential service.
        if (File.Exists("./session.token"))
        {
            File.Delete("./session.token");
        }
        Environment.Exit(0);
    }

    /// <summary>
    /// Keeps the header in step with changes to CurrentUser made by any form that shares this API
    /// service.
    /// </summary>
    private void _apiService_OnCurrentUserUpdate(object? sender, EventArgs e)
    {
        this.lblWelcome.Text = "Welcome, " + _apiService.CurrentUser.Username;
        RefreshCurrencyCounter();
    }

    /// <summary>
    /// This and the next two handlers forward gateway signals to the matching refresh. The rooms
    /// and contacts locks drop signals that arrive while a refresh is already running.
    /// </summary>
    private async void _gatewayService_OnRefreshContactsListReceived(object? sender, EventArgs e)
    {
        await RefreshContactsList();
    }

    private async void _gatewayService_OnRefreshRoomListReceived(object? sender, EventArgs e)
    {
        await RefreshRoomsList();
    }

    private async void _gatewayService_OnRefreshUserListReceived(object? sender, EventArgs e)
    {
        await RefreshUsers();
    }

    /// <summary>
    /// Re-enables the tabs after an automatic reconnect and re-sends the stored status.
    /// </summary>
    private async void _gatewayService_OnServerReconnected(object? sender, EventArgs e)
    {
        LoggingService.LogString("SignalR Reconnected");
        if (IsHandleCreated && !this.IsDisposed)
        {
            this.Invoke(new Action(() =>
            {
                tbcMain.Enabled = true;
                lblConnectionLost.Visible = false;
            }));
        }

        try
        {
            // Re-sends the stored status after reconnecting. An InvalidOperationException from the
            // send is only logged.
            await _gatewayService.UpdateStatus(_apiService.CurrentUser.Status);
        }
        catch (InvalidOperationException)
        {
            LoggingService.LogString("Could Not Set Status Back To Online");
        }
    }

    /// <summary>
    /// Disables the tabs and shows the connection-lost label until Reconnected or the disconnect
    /// handler re-enables them. A null Error means the reconnect was not caused by an error.
    /// </summary>
    private void _gatewayService_OnServerReconnecting(object? sender, EventArgs e)
    {
        ServerConnectionReconnectingEventArgs args = (ServerConnectionReconnectingEventArgs)e;
        if (args.Error == null)
        {
            LoggingService.LogString("Server Requested Reconnect. Reconnecting...");
        }
        else
        {
            LoggingService.LogString(
                "SignalR Reconnecting Due To An Error.\n" + args.Error.Message + "\n" + args.Error.StackTrace);
        }

        if (IsHandleCreated && !this.IsDisposed)
        {
            this.Invoke(new Action(() =>
            {
                tbcMain.Enabled = false;
                lblConnectionLost.Visible = true;
            }));
        }
    }
    #endregion
}
