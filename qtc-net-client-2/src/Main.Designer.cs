#nullable disable
namespace qtc_net_client_2
{
    partial class Main
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Stock Market", 0);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Guess The Number", 1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Tic-Tac-Toe (Multiplayer)", "Tic-tac-toe.png");
            this.tbcMain = new System.Windows.Forms.TabControl();
            this.tbpContacts = new System.Windows.Forms.TabPage();
            this.flpContacts = new System.Windows.Forms.FlowLayoutPanel();
            this.ctxmRefresh = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbpRooms = new System.Windows.Forms.TabPage();
            this.flpRooms = new System.Windows.Forms.FlowLayoutPanel();
            this.tbpUsers = new System.Windows.Forms.TabPage();
            this.lvUserDirectory = new System.Windows.Forms.ListView();
            this.ilStatusIcons = new System.Windows.Forms.ImageList(this.components);
            this.tbpGames = new System.Windows.Forms.TabPage();
            this.lvGames = new System.Windows.Forms.ListView();
            this.ilGames = new System.Windows.Forms.ImageList(this.components);
            this.tbpStore = new System.Windows.Forms.TabPage();
            this.lvStoreItems = new System.Windows.Forms.ListView();
            this.ilStoreThumbnails = new System.Windows.Forms.ImageList(this.components);
            this.ilTabIcons = new System.Windows.Forms.ImageList(this.components);
            this.ilProfilePics = new System.Windows.Forms.ImageList(this.components);
            this.ctxmChangeStatus = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.onlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.awayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doNotDisturbToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invisibleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblRequestNotif = new System.Windows.Forms.Label();
            this.niMain = new System.Windows.Forms.NotifyIcon(this.components);
            this.llblClaimSpin = new System.Windows.Forms.LinkLabel();
            this.pCurrencyArea = new System.Windows.Forms.Panel();
            this.pbCurrencyIcon = new System.Windows.Forms.PictureBox();
            this.lblCurrencyAmount = new System.Windows.Forms.Label();
            this.pCurrentUser = new System.Windows.Forms.Panel();
            this.llblEditProfile = new System.Windows.Forms.LinkLabel();
            this.llblSignOut = new System.Windows.Forms.LinkLabel();
            this.llblSignIn = new System.Windows.Forms.LinkLabel();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.pbUserPfp = new System.Windows.Forms.PictureBox();
            this.pbDonate = new System.Windows.Forms.PictureBox();
            this.ctxmAdminUserList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.copyUserIDToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adminDirectMessageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxmAdminRoomList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.addRoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblConnectionLost = new System.Windows.Forms.Label();
            this.tbcMain.SuspendLayout();
            this.tbpContacts.SuspendLayout();
            this.ctxmRefresh.SuspendLayout();
            this.tbpRooms.SuspendLayout();
            this.tbpUsers.SuspendLayout();
            this.tbpGames.SuspendLayout();
            this.tbpStore.SuspendLayout();
            this.ctxmChangeStatus.SuspendLayout();
            this.pCurrencyArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrencyIcon)).BeginInit();
            this.pCurrentUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUserPfp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDonate)).BeginInit();
            this.ctxmAdminUserList.SuspendLayout();
            this.ctxmAdminRoomList.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbcMain
            // 
            this.tbcMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.tbcMain.Controls.Add(this.tbpContacts);
            this.tbcMain.Controls.Add(this.tbpRooms);
            this.tbcMain.Controls.Add(this.tbpUsers);
            this.tbcMain.Controls.Add(this.tbpGames);
            this.tbcMain.Controls.Add(this.tbpStore);
            this.tbcMain.Enabled = false;
            this.tbcMain.ImageList = this.ilTabIcons;
            this.tbcMain.Location = new System.Drawing.Point(12, 83);
            this.tbcMain.Name = "tbcMain";
            this.tbcMain.SelectedIndex = 0;
            this.tbcMain.Size = new System.Drawing.Size(352, 499);
            this.tbcMain.TabIndex = 0;
            // 
            // tbpContacts
            // 
            this.tbpContacts.Controls.Add(this.flpContacts);
            this.tbpContacts.ImageKey = "ContactsIcon.png";
            this.tbpContacts.Location = new System.Drawing.Point(4, 24);
            this.tbpContacts.Name = "tbpContacts";
            this.tbpContacts.Padding = new System.Windows.Forms.Padding(3);
            this.tbpContacts.Size = new System.Drawing.Size(344, 471);
            this.tbpContacts.TabIndex = 0;
            this.tbpContacts.Text = "Contacts";
            this.tbpContacts.UseVisualStyleBackColor = true;
            // 
            // flpContacts
            // 
            this.flpContacts.AutoScroll = true;
            this.flpContacts.BackColor = System.Drawing.Color.White;
            this.flpContacts.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flpContacts.ContextMenuStrip = this.ctxmRefresh;
            this.flpContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpContacts.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpContacts.Location = new System.Drawing.Point(3, 3);
            this.flpContacts.Name = "flpContacts";
            this.flpContacts.Size = new System.Drawing.Size(338, 465);
            this.flpContacts.TabIndex = 0;
            this.flpContacts.WrapContents = false;
            // 
            // ctxmRefresh
            // 
            this.ctxmRefresh.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem});
            this.ctxmRefresh.Name = "ctxmRefresh";
            this.ctxmRefresh.Size = new System.Drawing.Size(114, 26);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // tbpRooms
            // 
            this.tbpRooms.Controls.Add(this.flpRooms);
            this.tbpRooms.ImageKey = "RoomsChatIcon.png";
            this.tbpRooms.Location = new System.Drawing.Point(4, 24);
            this.tbpRooms.Name = "tbpRooms";
            this.tbpRooms.Padding = new System.Windows.Forms.Padding(3);
            this.tbpRooms.Size = new System.Drawing.Size(344, 471);
            this.tbpRooms.TabIndex = 1;
            this.tbpRooms.Text = "Rooms";
            this.tbpRooms.UseVisualStyleBackColor = true;
            // 
            // flpRooms
            // 
            this.flpRooms.AutoScroll = true;
            this.flpRooms.BackColor = System.Drawing.Color.White;
            this.flpRooms.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flpRooms.ContextMenuStrip = this.ctxmRefresh;
            this.flpRooms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpRooms.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpRooms.Location = new System.Drawing.Point(3, 3);
            this.flpRooms.Name = "flpRooms";
            this.flpRooms.Size = new System.Drawing.Size(338, 465);
            this.flpRooms.TabIndex = 1;
            this.flpRooms.WrapContents = false;
            // 
            // tbpUsers
            // 
            this.tbpUsers.Controls.Add(this.lvUserDirectory);
            this.tbpUsers.ImageIndex = 1;
            this.tbpUsers.Location = new System.Drawing.Point(4, 24);
            this.tbpUsers.Name = "tbpUsers";
            this.tbpUsers.Size = new System.Drawing.Size(344, 471);
            this.tbpUsers.TabIndex = 3;
            this.tbpUsers.Text = "Users";
            this.tbpUsers.UseVisualStyleBackColor = true;
            // 
            // lvUserDirectory
            // 
            this.lvUserDirectory.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.lvUserDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lvUserDirectory.ContextMenuStrip = this.ctxmRefresh;
            this.lvUserDirectory.Location = new System.Drawing.Point(0, 0);
            this.lvUserDirectory.MultiSelect = false;
            this.lvUserDirectory.Name = "lvUserDirectory";
            this.lvUserDirectory.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lvUserDirectory.Size = new System.Drawing.Size(344, 484);
            this.lvUserDirectory.SmallImageList = this.ilStatusIcons;
            this.lvUserDirectory.TabIndex = 0;
            this.lvUserDirectory.UseCompatibleStateImageBehavior = false;
            this.lvUserDirectory.View = System.Windows.Forms.View.SmallIcon;
            this.lvUserDirectory.DoubleClick += new System.EventHandler(this.lbUserDirectory_DoubleClick);
            // 
            // ilStatusIcons
            // 
            this.ilStatusIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilStatusIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStatusIcons.ImageStream")));
            this.ilStatusIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.ilStatusIcons.Images.SetKeyName(0, "Offline");
            this.ilStatusIcons.Images.SetKeyName(1, "Online");
            this.ilStatusIcons.Images.SetKeyName(2, "Away");
            this.ilStatusIcons.Images.SetKeyName(3, "DND");
            // 
            // tbpGames
            // 
            this.tbpGames.Controls.Add(this.lvGames);
            this.tbpGames.ImageIndex = 3;
            this.tbpGames.Location = new System.Drawing.Point(4, 24);
            this.tbpGames.Name = "tbpGames";
            this.tbpGames.Size = new System.Drawing.Size(344, 471);
            this.tbpGames.TabIndex = 4;
            this.tbpGames.Text = "Games";
            this.tbpGames.UseVisualStyleBackColor = true;
            // 
            // lvGames
            // 
            this.lvGames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            listViewItem1.Tag = "StockMarketGame";
            listViewItem2.Tag = "GuessTheNumberGame";
            listViewItem3.Tag = "TicTacToeGame";
            this.lvGames.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
            this.lvGames.LargeImageList = this.ilGames;
            this.lvGames.Location = new System.Drawing.Point(0, 0);
            this.lvGames.MultiSelect = false;
            this.lvGames.Name = "lvGames";
            this.lvGames.Size = new System.Drawing.Size(344, 484);
            this.lvGames.SmallImageList = this.ilGames;
            this.lvGames.TabIndex = 2;
            this.lvGames.UseCompatibleStateImageBehavior = false;
            this.lvGames.DoubleClick += new System.EventHandler(this.lvGames_DoubleClick);
            // 
            // ilGames
            // 
            this.ilGames.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilGames.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilGames.ImageStream")));
            this.ilGames.TransparentColor = System.Drawing.Color.Transparent;
            this.ilGames.Images.SetKeyName(0, "dollar-money.gif");
            this.ilGames.Images.SetKeyName(1, "NumberGuessGameIcon.png");
            this.ilGames.Images.SetKeyName(2, "Tic-tac-toe.png");
            // 
            // tbpStore
            // 
            this.tbpStore.Controls.Add(this.lvStoreItems);
            this.tbpStore.ImageIndex = 3;
            this.tbpStore.Location = new System.Drawing.Point(4, 24);
            this.tbpStore.Name = "tbpStore";
            this.tbpStore.Padding = new System.Windows.Forms.Padding(3);
            this.tbpStore.Size = new System.Drawing.Size(344, 471);
            this.tbpStore.TabIndex = 5;
            this.tbpStore.Text = "Store";
            this.tbpStore.UseVisualStyleBackColor = true;
            // 
            // lvStoreItems
            // 
            this.lvStoreItems.LargeImageList = this.ilStoreThumbnails;
            this.lvStoreItems.Location = new System.Drawing.Point(0, 0);
            this.lvStoreItems.MultiSelect = false;
            this.lvStoreItems.Name = "lvStoreItems";
            this.lvStoreItems.Size = new System.Drawing.Size(344, 484);
            this.lvStoreItems.SmallImageList = this.ilStoreThumbnails;
            this.lvStoreItems.TabIndex = 0;
            this.lvStoreItems.UseCompatibleStateImageBehavior = false;
            this.lvStoreItems.DoubleClick += new System.EventHandler(this.lvStoreItems_DoubleClick);
            // 
            // ilStoreThumbnails
            // 
            this.ilStoreThumbnails.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilStoreThumbnails.ImageSize = new System.Drawing.Size(64, 64);
            this.ilStoreThumbnails.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ilTabIcons
            // 
            this.ilTabIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilTabIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTabIcons.ImageStream")));
            this.ilTabIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.ilTabIcons.Images.SetKeyName(0, "ContactsIcon.png");
            this.ilTabIcons.Images.SetKeyName(1, "UserIcon.png");
            this.ilTabIcons.Images.SetKeyName(2, "RoomsChatIcon.png");
            this.ilTabIcons.Images.SetKeyName(3, "CurrencyIcon.png");
            // 
            // ilProfilePics
            // 
            this.ilProfilePics.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilProfilePics.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilProfilePics.ImageStream")));
            this.ilProfilePics.TransparentColor = System.Drawing.Color.Transparent;
            this.ilProfilePics.Images.SetKeyName(0, "DEFAULT");
            // 
            // ctxmChangeStatus
            // 
            this.ctxmChangeStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onlineToolStripMenuItem,
            this.awayToolStripMenuItem,
            this.doNotDisturbToolStripMenuItem,
            this.invisibleToolStripMenuItem});
            this.ctxmChangeStatus.Name = "ctxmChangeStatus";
            this.ctxmChangeStatus.Size = new System.Drawing.Size(154, 92);
            this.ctxmChangeStatus.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ctxmChangeStatus_ItemClicked);
            // 
            // onlineToolStripMenuItem
            // 
            this.onlineToolStripMenuItem.Image = Properties.Resources.OnlineIcon;
            this.onlineToolStripMenuItem.Name = "onlineToolStripMenuItem";
            this.onlineToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.onlineToolStripMenuItem.Text = "Online";
            // 
            // awayToolStripMenuItem
            // 
            this.awayToolStripMenuItem.Image = Properties.Resources.AwayIcon;
            this.awayToolStripMenuItem.Name = "awayToolStripMenuItem";
            this.awayToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.awayToolStripMenuItem.Text = "Away";
            // 
            // doNotDisturbToolStripMenuItem
            // 
            this.doNotDisturbToolStripMenuItem.Image = Properties.Resources.DNDIcon;
            this.doNotDisturbToolStripMenuItem.Name = "doNotDisturbToolStripMenuItem";
            this.doNotDisturbToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.doNotDisturbToolStripMenuItem.Text = "Do Not Disturb";
            // 
            // invisibleToolStripMenuItem
            // 
            this.invisibleToolStripMenuItem.Image = Properties.Resources.OfflineIcon;
            this.invisibleToolStripMenuItem.Name = "invisibleToolStripMenuItem";
            this.invisibleToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.invisibleToolStripMenuItem.Text = "Invisible";
            // 
            // lblRequestNotif
            // 
            this.lblRequestNotif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblRequestNotif.AutoSize = true;
            this.lblRequestNotif.Font = new System.Drawing.Font("Segoe UI", 6F, System.Drawing.FontStyle.Bold);
            this.lblRequestNotif.Location = new System.Drawing.Point(12, 67);
            this.lblRequestNotif.Name = "lblRequestNotif";
            this.lblRequestNotif.Size = new System.Drawing.Size(109, 11);
            this.lblRequestNotif.TabIndex = 6;
            this.lblRequestNotif.Text = "You Have Contact Requests!";
            this.lblRequestNotif.Visible = false;
            // 
            // niMain
            // 
            this.niMain.Icon = (System.Drawing.Icon)resources.GetObject("niMain.Icon");
            this.niMain.Text = "QtC.NET Client";
            this.niMain.DoubleClick += new System.EventHandler(this.niMain_DoubleClick);
            // 
            // llblClaimSpin
            // 
            this.llblClaimSpin.AutoSize = true;
            this.llblClaimSpin.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.llblClaimSpin.Location = new System.Drawing.Point(1, 25);
            this.llblClaimSpin.Name = "llblClaimSpin";
            this.llblClaimSpin.Size = new System.Drawing.Size(94, 15);
            this.llblClaimSpin.TabIndex = 11;
            this.llblClaimSpin.TabStop = true;
            this.llblClaimSpin.Text = "Claim Daily Spin";
            this.llblClaimSpin.Visible = false;
            this.llblClaimSpin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblClaimSpin_LinkClicked);
            // 
            // pCurrencyArea
            // 
            this.pCurrencyArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pCurrencyArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pCurrencyArea.Controls.Add(this.llblClaimSpin);
            this.pCurrencyArea.Controls.Add(this.pbCurrencyIcon);
            this.pCurrencyArea.Controls.Add(this.lblCurrencyAmount);
            this.pCurrencyArea.Location = new System.Drawing.Point(270, 5);
            this.pCurrencyArea.Name = "pCurrencyArea";
            this.pCurrencyArea.Size = new System.Drawing.Size(95, 46);
            this.pCurrencyArea.TabIndex = 12;
            // 
            // pbCurrencyIcon
            // 
            this.pbCurrencyIcon.Image = Properties.Resources.CurrencyIcon;
            this.pbCurrencyIcon.Location = new System.Drawing.Point(20, 6);
            this.pbCurrencyIcon.Name = "pbCurrencyIcon";
            this.pbCurrencyIcon.Size = new System.Drawing.Size(15, 14);
            this.pbCurrencyIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbCurrencyIcon.TabIndex = 18;
            this.pbCurrencyIcon.TabStop = false;
            this.pbCurrencyIcon.Visible = false;
            // 
            // lblCurrencyAmount
            // 
            this.lblCurrencyAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrencyAmount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblCurrencyAmount.ForeColor = System.Drawing.Color.White;
            this.lblCurrencyAmount.Location = new System.Drawing.Point(35, 3);
            this.lblCurrencyAmount.Name = "lblCurrencyAmount";
            this.lblCurrencyAmount.Size = new System.Drawing.Size(69, 20);
            this.lblCurrencyAmount.TabIndex = 19;
            this.lblCurrencyAmount.Text = "99999";
            this.lblCurrencyAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCurrencyAmount.Visible = false;
            // 
            // pCurrentUser
            // 
            this.pCurrentUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pCurrentUser.Controls.Add(this.llblEditProfile);
            this.pCurrentUser.Controls.Add(this.llblSignOut);
            this.pCurrentUser.Controls.Add(this.llblSignIn);
            this.pCurrentUser.Controls.Add(this.lblWelcome);
            this.pCurrentUser.Controls.Add(this.pbUserPfp);
            this.pCurrentUser.Location = new System.Drawing.Point(5, 4);
            this.pCurrentUser.Name = "pCurrentUser";
            this.pCurrentUser.Size = new System.Drawing.Size(204, 59);
            this.pCurrentUser.TabIndex = 13;
            // 
            // llblEditProfile
            // 
            this.llblEditProfile.AutoSize = true;
            this.llblEditProfile.Font = new System.Drawing.Font("Segoe UI Light", 9F);
            this.llblEditProfile.LinkColor = System.Drawing.Color.White;
            this.llblEditProfile.Location = new System.Drawing.Point(104, 29);
            this.llblEditProfile.Name = "llblEditProfile";
            this.llblEditProfile.Size = new System.Drawing.Size(60, 15);
            this.llblEditProfile.TabIndex = 10;
            this.llblEditProfile.TabStop = true;
            this.llblEditProfile.Text = "Edit Profile";
            this.llblEditProfile.Visible = false;
            this.llblEditProfile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblEditProfile_LinkClicked);
            // 
            // llblSignOut
            // 
            this.llblSignOut.AutoSize = true;
            this.llblSignOut.Font = new System.Drawing.Font("Segoe UI Light", 9F);
            this.llblSignOut.LinkColor = System.Drawing.Color.White;
            this.llblSignOut.Location = new System.Drawing.Point(56, 29);
            this.llblSignOut.Name = "llblSignOut";
            this.llblSignOut.Size = new System.Drawing.Size(50, 15);
            this.llblSignOut.TabIndex = 9;
            this.llblSignOut.TabStop = true;
            this.llblSignOut.Text = "Sign Out";
            this.llblSignOut.Visible = false;
            this.llblSignOut.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblSignOut_LinkClicked);
            // 
            // llblSignIn
            // 
            this.llblSignIn.AutoSize = true;
            this.llblSignIn.Font = new System.Drawing.Font("Segoe UI Light", 9F);
            this.llblSignIn.LinkColor = System.Drawing.Color.White;
            this.llblSignIn.Location = new System.Drawing.Point(109, 11);
            this.llblSignIn.Name = "llblSignIn";
            this.llblSignIn.Size = new System.Drawing.Size(40, 15);
            this.llblSignIn.TabIndex = 8;
            this.llblSignIn.TabStop = true;
            this.llblSignIn.Text = "Sign In";
            this.llblSignIn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblSignIn_LinkClicked);
            // 
            // lblWelcome
            // 
            this.lblWelcome.AutoEllipsis = true;
            this.lblWelcome.Font = new System.Drawing.Font("Segoe UI Light", 9F);
            this.lblWelcome.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblWelcome.Location = new System.Drawing.Point(56, 11);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(143, 15);
            this.lblWelcome.TabIndex = 7;
            this.lblWelcome.Text = "Welcome, ";
            // 
            // pbUserPfp
            // 
            this.pbUserPfp.ContextMenuStrip = this.ctxmChangeStatus;
            this.pbUserPfp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbUserPfp.Image = Properties.Resources.DefaultPfp;
            this.pbUserPfp.Location = new System.Drawing.Point(3, 4);
            this.pbUserPfp.Name = "pbUserPfp";
            this.pbUserPfp.Size = new System.Drawing.Size(51, 50);
            this.pbUserPfp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbUserPfp.TabIndex = 6;
            this.pbUserPfp.TabStop = false;
            this.pbUserPfp.Click += new System.EventHandler(this.pbUserPfp_Click);
            // 
            // pbDonate
            // 
            this.pbDonate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbDonate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDonate.Image = Properties.Resources.donatebtn;
            this.pbDonate.Location = new System.Drawing.Point(288, 56);
            this.pbDonate.Name = "pbDonate";
            this.pbDonate.Size = new System.Drawing.Size(77, 22);
            this.pbDonate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbDonate.TabIndex = 14;
            this.pbDonate.TabStop = false;
            this.pbDonate.Click += new System.EventHandler(this.pbDonate_Click);
            // 
            // ctxmAdminUserList
            // 
            this.ctxmAdminUserList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem1,
            this.toolStripSeparator1,
            this.copyUserIDToClipboardToolStripMenuItem,
            this.deleteUserToolStripMenuItem,
            this.adminDirectMessageToolStripMenuItem});
            this.ctxmAdminUserList.Name = "contextMenuStrip1";
            this.ctxmAdminUserList.Size = new System.Drawing.Size(214, 98);
            this.ctxmAdminUserList.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmAdminUserList_Opening);
            // 
            // refreshToolStripMenuItem1
            // 
            this.refreshToolStripMenuItem1.Name = "refreshToolStripMenuItem1";
            this.refreshToolStripMenuItem1.Size = new System.Drawing.Size(213, 22);
            this.refreshToolStripMenuItem1.Text = "Refresh";
            this.refreshToolStripMenuItem1.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(210, 6);
            // 
            // copyUserIDToClipboardToolStripMenuItem
            // 
            this.copyUserIDToClipboardToolStripMenuItem.Name = "copyUserIDToClipboardToolStripMenuItem";
            this.copyUserIDToClipboardToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.copyUserIDToClipboardToolStripMenuItem.Text = "Copy User ID To Clipboard";
            this.copyUserIDToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyUserIDToClipboardToolStripMenuItem_Click);
            // 
            // deleteUserToolStripMenuItem
            // 
            this.deleteUserToolStripMenuItem.Name = "deleteUserToolStripMenuItem";
            this.deleteUserToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.deleteUserToolStripMenuItem.Text = "Delete User";
            this.deleteUserToolStripMenuItem.Click += new System.EventHandler(this.deleteUserToolStripMenuItem_Click);
            // 
            // adminDirectMessageToolStripMenuItem
            // 
            this.adminDirectMessageToolStripMenuItem.Name = "adminDirectMessageToolStripMenuItem";
            this.adminDirectMessageToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.adminDirectMessageToolStripMenuItem.Text = "Admin Direct Message";
            this.adminDirectMessageToolStripMenuItem.Click += new System.EventHandler(this.adminDirectMessageToolStripMenuItem_Click);
            // 
            // ctxmAdminRoomList
            // 
            this.ctxmAdminRoomList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripSeparator2,
            this.addRoomToolStripMenuItem,
            this.deleteRoomToolStripMenuItem});
            this.ctxmAdminRoomList.Name = "contextMenuStrip1";
            this.ctxmAdminRoomList.Size = new System.Drawing.Size(143, 76);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItem1.Text = "Refresh";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(139, 6);
            // 
            // addRoomToolStripMenuItem
            // 
            this.addRoomToolStripMenuItem.Name = "addRoomToolStripMenuItem";
            this.addRoomToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.addRoomToolStripMenuItem.Text = "Add Room";
            this.addRoomToolStripMenuItem.Click += new System.EventHandler(this.addRoomToolStripMenuItem_Click);
            // 
            // deleteRoomToolStripMenuItem
            // 
            this.deleteRoomToolStripMenuItem.Name = "deleteRoomToolStripMenuItem";
            this.deleteRoomToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.deleteRoomToolStripMenuItem.Text = "Delete Room";
            // 
            // lblConnectionLost
            // 
            this.lblConnectionLost.AutoSize = true;
            this.lblConnectionLost.Font = new System.Drawing.Font("Segoe UI", 6F, System.Drawing.FontStyle.Bold);
            this.lblConnectionLost.ForeColor = System.Drawing.Color.Red;
            this.lblConnectionLost.Location = new System.Drawing.Point(12, 67);
            this.lblConnectionLost.Name = "lblConnectionLost";
            this.lblConnectionLost.Size = new System.Drawing.Size(175, 11);
            this.lblConnectionLost.TabIndex = 15;
            this.lblConnectionLost.Text = "Server Connection Lost. Trying To Reconnect...";
            this.lblConnectionLost.Visible = false;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DodgerBlue;
            this.ClientSize = new System.Drawing.Size(376, 594);
            this.Controls.Add(this.pbDonate);
            this.Controls.Add(this.pCurrentUser);
            this.Controls.Add(this.pCurrencyArea);
            this.Controls.Add(this.lblRequestNotif);
            this.Controls.Add(this.tbcMain);
            this.Controls.Add(this.lblConnectionLost);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QtC.NET Client";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.tbcMain.ResumeLayout(false);
            this.tbpContacts.ResumeLayout(false);
            this.ctxmRefresh.ResumeLayout(false);
            this.tbpRooms.ResumeLayout(false);
            this.tbpUsers.ResumeLayout(false);
            this.tbpGames.ResumeLayout(false);
            this.tbpStore.ResumeLayout(false);
            this.ctxmChangeStatus.ResumeLayout(false);
            this.pCurrencyArea.ResumeLayout(false);
            this.pCurrencyArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrencyIcon)).EndInit();
            this.pCurrentUser.ResumeLayout(false);
            this.pCurrentUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUserPfp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDonate)).EndInit();
            this.ctxmAdminUserList.ResumeLayout(false);
            this.ctxmAdminRoomList.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabControl tbcMain;
        private System.Windows.Forms.TabPage tbpContacts;
        private System.Windows.Forms.TabPage tbpRooms;
        private System.Windows.Forms.FlowLayoutPanel flpContacts;
        private System.Windows.Forms.Label lblRequestNotif;
        private System.Windows.Forms.ImageList ilProfilePics;
        private System.Windows.Forms.NotifyIcon niMain;
        private System.Windows.Forms.ImageList ilTabIcons;
        private System.Windows.Forms.ContextMenuStrip ctxmChangeStatus;
        private System.Windows.Forms.ToolStripMenuItem onlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem awayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem doNotDisturbToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invisibleToolStripMenuItem;
        private System.Windows.Forms.LinkLabel llblClaimSpin;
        private System.Windows.Forms.Panel pCurrencyArea;
        private System.Windows.Forms.Panel pCurrentUser;
        private System.Windows.Forms.LinkLabel llblEditProfile;
        private System.Windows.Forms.LinkLabel llblSignOut;
        private System.Windows.Forms.LinkLabel llblSignIn;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.PictureBox pbUserPfp;
        private System.Windows.Forms.TabPage tbpGames;
        private System.Windows.Forms.ListView lvGames;
        private System.Windows.Forms.ImageList ilGames;
        private System.Windows.Forms.FlowLayoutPanel flpRooms;
        private Services.AudioService AudioService = new();
        private System.Windows.Forms.PictureBox pbCurrencyIcon;
        private System.Windows.Forms.Label lblCurrencyAmount;
        private System.Windows.Forms.ContextMenuStrip ctxmRefresh;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ImageList ilStatusIcons;
        private System.Windows.Forms.TabPage tbpUsers;
        private System.Windows.Forms.ListView lvUserDirectory;
        private qtc_net_client_2.Services.ImageFactory _imgFactory = new();
        private System.Windows.Forms.PictureBox pbDonate;
        private System.Windows.Forms.TabPage tbpStore;
        private System.Windows.Forms.ListView lvStoreItems;
        private System.Windows.Forms.ImageList ilStoreThumbnails;
        private System.Windows.Forms.ContextMenuStrip ctxmAdminUserList;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem copyUserIDToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem adminDirectMessageToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip ctxmAdminRoomList;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem addRoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteRoomToolStripMenuItem;
        public System.Collections.Generic.List<QtCNETAPI.Models.Room> RoomList = new();
        public System.Collections.Generic.List<QtCNETAPI.Dtos.User.UserInformationDto> UserDirectory = new();
        private QtCNETAPI.Services.CredentialService _credService = new QtCNETAPI.Services.CredentialService();
        private bool FirstMinimize = true; // for tray icon balloon
        public System.Collections.Generic.List<QtCNETAPI.Models.Contact> Contacts = new();
        private System.Windows.Forms.Label lblConnectionLost;
        private readonly System.Threading.SemaphoreSlim _roomsRefreshLock = new(1, 1);
        private readonly System.Threading.SemaphoreSlim _contactsRefreshLock = new(1, 1);
    }
}
