/*
 * Runs one chat-room window: it joins a room (or the lobby) through the gateway service, lists the
 * room's users and shows their messages. Gateway events arrive off the UI thread and are sent back
 * to it with Invoke, while RoomUserList, read from both threads, is guarded by its own lock. Each
 * received user list rebuilds the user view and an avatar cache keyed by user id, which AddMessage
 * then uses to pick a picture for each message. Handlers are attached in the constructor and
 * detached on closing, before the room is left.
 */
namespace qtc_net_client_2.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using qtc_net_client_2.Services;
    using QtCNETAPI.Dtos.User;
    using QtCNETAPI.Events;
    using QtCNETAPI.Models;
    using QtCNETAPI.Services.ApiService;
    using QtCNETAPI.Services.GatewayService;

    public class ChatRoom : Form
    {
        private readonly AudioService AudioService = new AudioService();
        private readonly IGatewayService _gatewayService;
        private readonly IApiService _apiService;

        private readonly List<User> RoomUserList = new List<User>();
        /// <summary>
        /// Raised once per received user list so a rebuild paused at an await can see it is stale.
        /// For example, list A takes version 1 and waits for a picture; list B then takes version
        /// 2, so when A resumes, 1 != 2 and it stops.
        /// </summary>
        private int RoomUserListVersion;

        private Room Room;
        private IContainer components;
        private RichTextBox rtxtChatbox;
        private Button btnSend;
        private Label lblRoomName;
        private ImageList ilStatusIcons;
        private ImageList ilProfileImages;
        private ListView lvUserList;
        private FlowLayoutPanel fpnlMessages;

        public ChatRoom(IGatewayService gatewayService, IApiService apiService, Room room = null)
        {
            this._gatewayService = gatewayService;
            this._apiService = apiService;

            this.Room = room;

            // Attached before the form exists, so events may come before the handle is created;
            // each handler that touches controls checks IsHandleCreated first.
            _gatewayService.OnRoomMessageReceived += this._gatewayService_OnServerMessageReceived;
            _gatewayService.OnRoomUserListReceived += this._gatewayService_OnRoomUserListReceived;
            _gatewayService.OnRoomDeleted += this._gatewayService_OnRoomDeleted;
            _gatewayService.OnGuestUserJoin += this._gatewayService_OnGuestUserJoin;

            InitializeComponent();
        }

        private async void frmChat_Load(object sender, EventArgs e)
        {
            // A null room means the lobby. The gateway is told to join null, and a local Room is
            // built only so the title and label have a name.
            if (Room == null)
            {
                await this._gatewayService.JoinRoomAsync(null);

                Room = new Room()
                {
                    Id = "LOBBY",
                    Name = "Lobby"
                };
            }
            else
            {
                await this._gatewayService.JoinRoomAsync(Room);
            }

            this.Text = $"QtC.NET Client - Chat Room - {Room.Name}";
            this.lblRoomName.Text = Room.Name;

            // Starts empty; only the next user list event fills these.
            this.RoomUserList.Clear();
            this.lvUserList.Items.Clear();
        }

        private async void frmChat_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detached first so no handler runs against this form once it closes.
            this._gatewayService.OnRoomMessageReceived -= this._gatewayService_OnServerMessageReceived;
            this._gatewayService.OnRoomUserListReceived -= this._gatewayService_OnRoomUserListReceived;
            this._gatewayService.OnRoomDeleted -= this._gatewayService_OnRoomDeleted;
            this._gatewayService.OnGuestUserJoin -= this._gatewayService_OnGuestUserJoin;

            // Leaves only if the gateway reports a current room.
            if (this._gatewayService.CurrentRoom != null)
            {
                await this._gatewayService.LeaveRoomAsync();
            }
        }

        private async void btnSend_Click(object sender, EventArgs e)
        {
            // Empty or whitespace-only text is neither sent nor cleared.
            if (!String.IsNullOrWhiteSpace(this.rtxtChatbox.Text))
            {
                QtCNETAPI.Models.Message message = new QtCNETAPI.Models.Message()
                {
                    Content = this.rtxtChatbox.Text
                };

                await this._gatewayService.PostMessageAsync(message);

                // Cleared only after the post has been awaited.
                this.rtxtChatbox.Text = string.Empty;
                this.AudioService.PlaySoundEffect("sndSendClick");
            }
        }

        private void rtxtChatbox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter sends by calling the click handler directly, with the same checks.
                this.btnSend_Click(sender, e);
            }
        }

        private async void lvUserList_DoubleClick(object sender, EventArgs e)
        {
            if (this.lvUserList.SelectedItems.Count > 0)
            {
                // MultiSelect is off, so this is the single selected item.
                String selectedUser = this.lvUserList.SelectedItems[this.lvUserList.SelectedItems.Count - 1].Text;

                if (selectedUser != null)
                {
                    // Check if the selectedUser contains a status marker
                    if (selectedUser.Contains('['))
                    {
                        // Remove the status marker and its brackets
                        selectedUser = selectedUser.Split('[')[0].Trim();
                    }

                    // Expects the first open form to be Main, whose UserDirectory maps the shown
                    // username to a user id.
                    Main mainForm = (Main)Application.OpenForms[0];

                    if (mainForm != null)
                    {
                        UserInformationDto user = mainForm.UserDirectory.FirstOrDefault(g => g.Username == selectedUser);
                        if (user != null)
                        {
                            // Both requests run one after the other; the profile opens only if the
                            // information request succeeded, and the picture response is passed on
                            // whatever its outcome.
                            ServiceResponse<UserInformationDto> res = await this._apiService.GetUserInformationAsync(user.Id);
                            ServiceResponse<byte[]> pfp = await this._apiService.GetUserProfilePic(user.Id);

                            if (res.Data != null && res.Success)
                            {
                                new Profile(res.Data, pfp, mainForm.Contacts, this._apiService, this._gatewayService).Show();
                            }
                        }
                    }
                }
            }
        }

        private async void _gatewayService_OnServerMessageReceived(object sender, EventArgs e)
        {
            ServerMessageEventArgs msgEventArgs = (ServerMessageEventArgs)e;

            // The sender is the text before the first ':'. For "alice: hi" this gives "alice". An
            // unknown sender yields a null id and no avatar.
            // This runs off the UI thread, which refills the list under the same lock.
            User user;
            lock (this.RoomUserList) user = this.RoomUserList.FirstOrDefault(c => c.Username == msgEventArgs.Message.Split(':')[0]);

            this.AddMessage(msgEventArgs.Message, user?.Id);

            // Audio
            if (msgEventArgs.Message.Split(':')[0] != this._apiService.CurrentUser.Username)
            {
                this.AudioService.PlaySoundEffect("sndMessage");
            }
        }

        private void _gatewayService_OnRoomUserListReceived(object sender, EventArgs e)
        {
            RoomListEventArgs args = (RoomListEventArgs)e;

            // Invoke needs a live window handle, so events before load or after disposal are
            // dropped.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // Because the lambda is async, each await resumes on the UI thread, and another
                // list can start in between; that is why the version check exists.
                this.Invoke(async () =>
                {
                    // A newer list stops this one at its next user, so two lists never mix.
                    int version = ++this.RoomUserListVersion;
                    lock (this.RoomUserList) this.RoomUserList.Clear();
                    this.lvUserList.Items.Clear();

                    foreach (User user in args.UserList)
                    {
                        if (version != this.RoomUserListVersion) return;

                        // The status picks the icon from ilStatusIcons, whose keys are Offline,
                        // Online, Away and DND.
                        this.lvUserList.Items.Add(user.Username, user.Status);

                        lock (this.RoomUserList) this.RoomUserList.Add(user);

                        ServiceResponse<byte[]> pfp = await this._apiService.GetUserProfilePic(user.Id);
                        // When no picture comes back, no entry is stored and AddMessage shows the
                        // message with no avatar.
                        if (pfp != null && pfp.Success && pfp.Data != null)
                        {
                            using MemoryStream ms = new MemoryStream(pfp.Data);
                            using Bitmap img = new Bitmap(ms);

                            // Keyed by user id so AddMessage can find the avatar; one per user.
                            this.ilProfileImages.Images.RemoveByKey(user.Id);
                            this.ilProfileImages.Images.Add(user.Id, img);
                        }
                    }
                });
            }

        }

        private void _gatewayService_OnGuestUserJoin(object sender, EventArgs e)
        {
            GuestUserJoinEventArgs args = (GuestUserJoinEventArgs)e;
            // Uses the "Server: ..." form so AddMessage shows "Server" as the sender; a null
            // current room leaves the name blank.
            this.AddMessage($"Server: Guest User {args.Username} Has Joined {this._gatewayService.CurrentRoom?.Name}");

        }

        private void _gatewayService_OnRoomDeleted(object sender, EventArgs e)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.Invoke(() =>
                {
                    this.AddMessage("Server: This Room Was Deleted By An Admin.");

                    this.lvUserList.Items.Clear();
                    lock (this.RoomUserList) this.RoomUserList.Clear();

                    // Every input is switched off, since the room no longer exists.
                    this.lvUserList.Enabled = false;
                    this.rtxtChatbox.Enabled = false;
                    this.btnSend.Enabled = false;
                });
            }
        }

        /// <summary>
        /// Marshals onto the UI thread and splits at the first colon only, so "alice: hi: there"
        /// shows sender "alice" and text "hi: there".
        /// </summary>
        private void AddMessage(string message, string userId = null)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.Invoke(new Action(() =>
                {
                    qtc_net_client_2.Controls.ChatMessageControl msg = new qtc_net_client_2.Controls.ChatMessageControl
                    {
                        Username = message.Split(':')[0],
                        Message = message.Split(':', 2)[1].Trim(),
                        Width = this.fpnlMessages.ClientSize.Width - SystemInformation.VerticalScrollBarWidth
                    };

                    // userId is the key set when the user list was loaded; an unknown key leaves
                    // the avatar empty.
                    if (this.ilProfileImages.Images.ContainsKey(userId))
                    {
                        msg.Avatar = this.ilProfileImages.Images[userId];
                    }
                    else
                    {
                        msg.Avatar = null;
                    }

                    // Height follows from the chosen width, so wrapped text fits inside the
                    // control.
                    msg.Height = msg.CalculateHeight(msg.Width);

                    this.fpnlMessages.Controls.Add(msg);
                    // Scrolls to the bottom so the newest message is shown.
                    this.fpnlMessages.VerticalScroll.Value = this.fpnlMessages.VerticalScroll.Maximum;
                    this.fpnlMessages.PerformLayout();
                }));
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns both ImageLists, so they are released with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. ilProfileImages starts with a DefaultPFP entry, and user
        /// avatars are added to it later under their user ids.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChatRoom));
            rtxtChatbox = new RichTextBox();
            btnSend = new Button();
            lblRoomName = new Label();
            ilStatusIcons = new ImageList(components);
            ilProfileImages = new ImageList(components);
            lvUserList = new ListView();
            fpnlMessages = new FlowLayoutPanel();
            SuspendLayout();

            // 
            // rtxtChatbox
            // 
            rtxtChatbox.Location = new Point(12, 322);
            rtxtChatbox.Name = "rtxtChatbox";
            rtxtChatbox.Size = new Size(589, 54);
            rtxtChatbox.TabIndex = 1;
            rtxtChatbox.Text = "";
            rtxtChatbox.KeyDown += rtxtChatbox_KeyDown;

            // 
            // btnSend
            // 
            btnSend.FlatAppearance.BorderSize = 0;
            btnSend.FlatStyle = FlatStyle.Flat;
            btnSend.Image = qtc_net_client_2.Properties.Resources.SendIcon;
            btnSend.Location = new Point(607, 322);
            btnSend.Name = "btnSend";
            btnSend.Size = new Size(75, 54);
            btnSend.TabIndex = 2;
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += btnSend_Click;

            // 
            // lblRoomName
            // 
            lblRoomName.AutoSize = true;
            lblRoomName.Font = new Font("Segoe UI", 25F, FontStyle.Bold | FontStyle.Italic);
            lblRoomName.ForeColor = Color.White;
            lblRoomName.Location = new Point(6, -4);
            lblRoomName.Margin = new Padding(4, 0, 4, 0);
            lblRoomName.Name = "lblRoomName";
            lblRoomName.Size = new Size(113, 46);
            lblRoomName.TabIndex = 8;
            lblRoomName.Text = "Room";

            // 
            // IlStatusIcons
            // 
            ilStatusIcons.ColorDepth = ColorDepth.Depth32Bit;
            ilStatusIcons.ImageStream = (ImageListStreamer)resources.GetObject("ilStatusIcons.ImageStream");
            ilStatusIcons.TransparentColor = Color.Transparent;
            ilStatusIcons.Images.SetKeyName(0, "Offline");
            ilStatusIcons.Images.SetKeyName(1, "Online");
            ilStatusIcons.Images.SetKeyName(2, "Away");
            ilStatusIcons.Images.SetKeyName(3, "DND");

            // 
            // IlProfileImages
            // 
            ilProfileImages.ColorDepth = ColorDepth.Depth32Bit;
            ilProfileImages.ImageStream = (ImageListStreamer)resources.GetObject("ilProfileImages.ImageStream");
            ilProfileImages.TransparentColor = Color.Transparent;
            ilProfileImages.Images.SetKeyName(0, "DefaultPFP");

            // 
            // lvUserList
            // 
            lvUserList.Alignment = ListViewAlignment.Left;
            lvUserList.Location = new Point(12, 43);
            lvUserList.MultiSelect = false;
            lvUserList.Name = "lvUserList";
            lvUserList.Size = new Size(124, 273);
            lvUserList.SmallImageList = ilStatusIcons;
            lvUserList.TabIndex = 9;
            lvUserList.UseCompatibleStateImageBehavior = false;
            lvUserList.View = View.SmallIcon;
            lvUserList.DoubleClick += lvUserList_DoubleClick;

            // 
            // fpnlMessages
            // 
            fpnlMessages.AutoScroll = true;
            fpnlMessages.BackColor = Color.White;
            fpnlMessages.BorderStyle = BorderStyle.Fixed3D;
            fpnlMessages.FlowDirection = FlowDirection.TopDown;
            fpnlMessages.Location = new Point(142, 43);
            fpnlMessages.Name = "fpnlMessages";
            fpnlMessages.Size = new Size(540, 273);
            fpnlMessages.TabIndex = 10;
            fpnlMessages.WrapContents = false;

            // 
            // ChatRoom
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DodgerBlue;
            ClientSize = new Size(694, 388);
            Controls.Add(fpnlMessages);
            Controls.Add(lvUserList);
            Controls.Add(lblRoomName);
            Controls.Add(btnSend);
            Controls.Add(rtxtChatbox);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "ChatRoom";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "QtC.NET Client - Chat Room";
            FormClosing += frmChat_FormClosing;
            Load += frmChat_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
