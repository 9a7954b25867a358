/*
 * Runs this client's side of a networked tic-tac-toe match over a SignalR hub at the server's
 * /tttgame path, authenticated with the API session token. Load registers one handler per server
 * event, starts the connection and then asks for a room. Each handler first stores the latest
 * GameRoom in CurrentRoom and then changes controls on the UI thread. The click handlers send hub
 * calls that carry CurrentRoom's Id, so they do nothing until a room event has arrived. The board
 * panel's Enabled flag follows the turn, while a square's own button is disabled once the server's
 * board shows a symbol there.
 */
using Microsoft.AspNetCore.SignalR.Client;
using QtCNETAPI.Enums;
using QtCNETAPI.Schema;
using QtCNETAPI.Services.ApiService;
using qtc_net_client_2.ClientModel;
using qtc_net_client_2.Forms;
using qtc_net_client_2.Services;

namespace qtc_net_client_2
{
    public partial class TicTacToeGame : Form
    {
        /// <summary>
        /// Supplies the session token for the hub, the current user for moves, chat and win checks,
        /// and the currency credit after a jackpot spin.
        /// </summary>
        private IApiService _apiService;
        private Config _config;
        /// <summary>
        /// Created in Load and set back to null in FormClosed. Every send checks it is non-null and
        /// Connected before use.
        /// </summary>
        private HubConnection? GameHubConnection { get; set; }
        private AudioService _audioService = new AudioService();
        /// <summary>
        /// Latest room snapshot from the server, overwritten by each hub event before any UI work.
        /// While it is null, no move, symbol, restart or chat call is sent.
        /// </summary>
        private GameRoom? CurrentRoom { get; set; }

        /// <summary>
        /// Counts wins across rematches in this window; RestartGame does not reset it. For example,
        /// winning games one, two and three raises it 0→1→2→3, and the third win sets JackpotWon.
        /// </summary>
        private int WinCount { get; set; } = 0;
        /// <summary>
        /// Once true it stays true; it is read only when the window closes.
        /// </summary>
        private bool JackpotWon { get; set; } = false;

        public TicTacToeGame(IApiService apiService, Config config)
        {
            _apiService = apiService;
            _config = config;

            // The hub handlers in Load touch these designer controls, so they must exist before
            // Load runs.
            InitializeComponent();
        }

        private async void TicTacToeGame_Load(object sender, EventArgs e)
        {
            GameHubConnection = new HubConnectionBuilder()
                .WithUrl($"{_config.ServerUrl}/tttgame", options =>
                {
                    // The lambda reads SessionToken whenever the client asks for a token, rather
                    // than copying the value once at build time.
                    options.AccessTokenProvider = () => Task.FromResult(_apiService.SessionToken);
                })
                .WithAutomaticReconnect()
                .Build();

            #region SignalR
            // Waiting For Player
            pLoading.Visible = true;
            lblLoadStatus.Text = "Connecting\nTo\nHub...";
            // Handlers are registered before StartAsync so that events sent right after connecting
            // are not lost. Hub callbacks do not run on the UI thread, so each one marshals its
            // control changes.
            GameHubConnection.On<GameRoom>("WaitingForPlayer", (room) =>
            {
                CurrentRoom = room;

                // BeginInvoke queues the UI update and returns at once; CurrentRoom has already
                // been set on the hub's thread.
                this.BeginInvoke(() =>
                {
                    if (room.Player1 != null)
                    {
                        lblP1Username.Text = room.Player1.Username;
                        // The user Id is the item key, which lets the later ContainsKey checks
                        // detect a player already listed; Status is passed as the image key.
                        lvUserlist.Items.Add(room.Player1.Id, room.Player1.Username, room.Player1.Status);
                    }

                    lblLoadStatus.Text = "Waiting\nFor\nPlayer...";
                });
            });

            // Game Start
            GameHubConnection.On<GameRoom>("GameStart", (room) =>
            {
                CurrentRoom = room;

                this.BeginInvoke(() =>
                {
                    // Hides both overlays. Whether the board accepts clicks is left to StartTurn
                    // and EndTurn.
                    pLoading.Visible = false;
                    pSymbolSelection.Visible = false;
                });
            });

            // Game End
            GameHubConnection.On<GameRoom, string>("GameEnd", (room, usernameDisconnected) =>
            {
                CurrentRoom = room;

                this.BeginInvoke(() =>
                {
                    // A player missing from the room gets the placeholder label back.
                    if (room.Player1 == null)
                    {
                        lblP1Username.Text = "Username";
                    }

                    if (room.Player2 == null)
                    {
                        lblP2Username.Text = "Username";
                    }

                    // This runs inside a BeginInvoke callback, already on the UI thread, so the
                    // Invoke inside ToggleBoardControl runs straight away.
                    ToggleBoardControl(false);

                    // A status not listed here leaves lblLoadStatus and the play-again controls as
                    // they were, but the overlay below is still shown.
                    switch (room.Status)
                    {
                        case GameStatus.P1Win:
                            // The result text depends on whether the signed-in user is the room's
                            // Player1; anyone else in the room sees the loss text.
                            if (_apiService.CurrentUser!.Id == room.Player1?.Id)
                            {
                                lblLoadStatus.Text = "You Won!";
                                // The pre-increment counts this win before comparing. With
                                // WinCount at 2 it becomes 3 and grants the jackpot; a fourth or
                                // later win only sets the same values again.
                                if (++WinCount >= 3)
                                {
                                    JackpotWon = true;
                                    lblJackpotWon.Text = "You Won A Spin!";
                                }
                            }
                            else
                            {
                                lblLoadStatus.Text = "You Lost!";
                            }
                            lblPlayAgain.Visible = true;
                            btnPlayAgain.Visible = true;
                            break;
                        case GameStatus.P2Win:
                            if(_apiService.CurrentUser!.Id == room.Player2?.Id)
                            {
                                lblLoadStatus.Text = "You Won!";
                                if (++WinCount >= 3)
                                {
                                    JackpotWon = true;
                                    lblJackpotWon.Text = "You Won A Spin!";
                                }
                            }
                            else
                            {
                                lblLoadStatus.Text = "You Lost!";
                            }    
                            lblPlayAgain.Visible = true;
                            btnPlayAgain.Visible = true;
                            break;
                        case GameStatus.PlayerDisconnected:
                            // If no username arrives, the label keeps its previous text. Play
                            // again is hidden because the opponent is gone, and only closing and
                            // matching up again remains.
                            if (!string.IsNullOrEmpty(usernameDisconnected))
                            {
                                lblLoadStatus.Text = $"Game Ended.\nUser {usernameDisconnected}\nDisconnected.";
                            }
                            lblPlayAgain.Visible = false;
                            btnPlayAgain.Visible = false;
                            break;
                        case GameStatus.NoWin:
                            lblLoadStatus.Text = "It's a draw!";
                            lblPlayAgain.Visible = true;
                            btnPlayAgain.Visible = true;
                            break;
                    }

                    // The result overlay is shown for every status, covering the disabled board.
                    pLoading.Visible = true;
                });
            });

            // Restart Game
            GameHubConnection.On<GameRoom>("RestartGame", (room) =>
            {
                CurrentRoom = room;

                // The form processes marshaled calls in the order they were posted. The overlay is
                // hidden first, and the Invoke calls in ClearBoard and ToggleBoardControl block
                // this hub thread until they have run. The square re-enabling below is queued
                // last.
                this.BeginInvoke(() =>
                {
                    if (pLoading.Visible)
                    {
                        pLoading.Visible = false;
                    }
                });

                ClearBoard();
                ToggleBoardControl(true);

                this.BeginInvoke(() =>
                {
                    Span<Button> squares =
                    [
                        btnSquare1,
                        btnSquare2,
                        btnSquare3,
                        btnSquare4,
                        btnSquare5,
                        btnSquare6,
                        btnSquare7,
                        btnSquare8,
                        btnSquare9
                    ];

                    // ClearBoard has just removed every image, so all nine squares end up enabled
                    // for the new game.
                    foreach (var square in squares)
                    {
                        if (square.BackgroundImage == null)
                        {
                            square.Enabled = true;
                        }
                    }
                });
            });

            // Select Symbol
            GameHubConnection.On<GameRoom>("SelectSymbol", (room) =>
            {
                CurrentRoom = room;

                this.BeginInvoke(() =>
                {
                    // Adding current usernames
                    if (room.Player1 != null)
                    {
                        lblP1Username.Text = room.Player1.Username;

                        // The list is keyed by user Id, so a repeated event does not add the same
                        // player twice.
                        if (!lvUserlist.Items.ContainsKey(room.Player1.Id))
                        {
                            lvUserlist.Items.Add(room.Player1.Id, room.Player1.Username, room.Player1.Status);
                        }
                    }

                    if (room.Player2 != null)
                    {
                        lblP2Username.Text = room.Player2.Username;
                        if (!lvUserlist.Items.ContainsKey(room.Player2.Id))
                        {
                            lvUserlist.Items.Add(room.Player2.Id, room.Player2.Username, room.Player2.Status);
                        }
                    }

                    if (pLoading.Visible)
                    {
                        pLoading.Visible = false;
                    }

                    // Enabling panel and disabling the board
                    pSymbolSelection.Visible = true;
                    // The panel is enabled but every square is disabled, so the board cannot be
                    // clicked until a symbol is chosen. SelectSymbol turns the squares back on.
                    pBoard.Enabled = true;
                    ToggleAllSquareButtons(false);
                });
            });

            // Selecting Symbol
            GameHubConnection.On<GameRoom>("SelectingSymbol", (room) =>
            {
                CurrentRoom = room;

                this.BeginInvoke(() =>
                {
                    // The player who has the picker open keeps it; otherwise the waiting overlay
                    // would cover it.
                    if (pSymbolSelection.Visible)
                    {
                        return;
                    }

                    // Adding current usernames
                    if (room.Player1 != null)
                    {
                        lblP1Username.Text = room.Player1.Username;

                        if (!lvUserlist.Items.ContainsKey(room.Player1.Id))
                        {
                            lvUserlist.Items.Add(room.Player1.Id, room.Player1.Username, room.Player1.Status);
                        }
                    }

                    if (room.Player2 != null)
                    {
                        lblP2Username.Text = room.Player2.Username;
                        if (!lvUserlist.Items.ContainsKey(room.Player2.Id))
                        {
                            lvUserlist.Items.Add(room.Player2.Id, room.Player2.Username, room.Player2.Status);
                        }
                    }

                    pLoading.Visible = true;
                    // The wording always names Player 1 as the one choosing.
                    lblLoadStatus.Text = $"Player 1\nIs Selecting\nSymbol...";
                });
            });

            // Board Updated
            GameHubConnection.On<GameRoom, TicTacToeMove>("UpdateBoard", (room, move) =>
            {
                CurrentRoom = room;
                // UpdateBoardUI repaints all nine squares from CurrentRoom.Board, not just the
                // square in the move.
                UpdateBoardUI(move);
            });

            // Start Turn
            GameHubConnection.On<GameRoom>("StartTurn", (room) =>
            {
                CurrentRoom = room;
                // Only the panel is toggled; squares already holding a symbol stay disabled inside
                // it.
                ToggleBoardControl(true);
                AddChatMessage($"[SERVER] Your Turn!");
            });

            // End Turn
            GameHubConnection.On<GameRoom>("EndTurn", (room) =>
            {
                CurrentRoom = room;
                ToggleBoardControl(false);
                AddChatMessage($"[SERVER] Other Players Turn");
            });

            // Live Chat
            GameHubConnection.On<string>("ReceiveMessage", (msg) =>
            {
                AddChatMessage(msg);
                // The sender's name is taken from between the first '[' and the next ']', which
                // matches the "[username] " prefix added in btnSend_Click. For example, "[player]
                // hi" yields "player", and the sound plays only when that differs from the current
                // user's name, so echoes of your own messages stay silent.
                if (msg.Split('[')[1].Split(']')[0] != _apiService.CurrentUser!.Username)
                {
                    _audioService.PlaySoundEffect("sndMessage");
                }
            });
            #endregion SignalR

            #region Starting Components
            // Only HttpRequestException is caught, and it ends the whole process rather than just
            // this window.
            try
            {
                await GameHubConnection.StartAsync();
            }
            catch (HttpRequestException ex)
            {
                MessageBox.Show($"Sorry, We Couldn't Connect To The Game Server Due To An Error. Please Try Again Later.\n\n{ex.Message}", "Oops.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(0);
            }
            
            // FindRoom is sent only after the connection has started. The server's answer comes
            // back through the handlers registered above.
            lblLoadStatus.Text = "Finding\nRoom...";
            await GameHubConnection.SendAsync("FindRoom");
            #endregion Starting Components
        }

        /// <summary>
        /// Runs the jackpot reward and the connection teardown after the window has closed.
        /// </summary>
        private async void TicTacToeGame_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A connection still reconnecting is stopped too, and its prize granted.
            if (GameHubConnection != null && GameHubConnection.State is HubConnectionState.Connected or HubConnectionState.Reconnecting)
            {
                // The spinner is offered only while the connection is Connected or Reconnecting,
                // because the whole block depends on that check.
                if (JackpotWon)
                {
                    CurrencyJackpotSpinner spinner = new CurrencyJackpotSpinner();

                    if (spinner.ShowDialog() == DialogResult.OK)
                    {
                        // Tokens are credited only if the spinner dialog returns OK; cancelling it
                        // forfeits the prize.
                        await _apiService.AddCurrencyToCurrentUser(spinner.TokensWon);
                    }
                }

                // The connection is stopped before it is disposed. Setting it to null makes every
                // later send guard fail.
                await GameHubConnection.StopAsync();
                await GameHubConnection.DisposeAsync();
                GameHubConnection = null;
            }
        }

        private async void btnXSelect_Click(object sender, EventArgs e)
        {
            // Both symbol buttons share SelectSymbol, differing only in the symbol they pass.
            await SelectSymbol(TicTacToeSymbol.X);
        }

        private async void btnOSelect_Click(object sender, EventArgs e)
        {
            await SelectSymbol(TicTacToeSymbol.O);
        }

        private async void btnPlayAgain_Click(object sender, EventArgs e)
        {
            // The room Id is required, so a click before any room event, or while the connection
            // is down, is ignored.
            if (GameHubConnection != null && GameHubConnection.State == HubConnectionState.Connected && CurrentRoom != null)
            {
                await GameHubConnection.SendAsync("RestartGame", CurrentRoom.Id);
            }
        }

        /// <summary>
        /// The square number comes from the button's Name. Numbering runs left to right and top to
        /// bottom, matching the designer positions: 1–3 top row, 4–6 middle, 7–9 bottom. For
        /// example, btnSquare5 sends Point 5, the centre square.
        /// </summary>
        private async void btnSquareX_Click(object sender, EventArgs e)
        {
            // Determining the point to send to the socket
            TicTacToeMove move = new TicTacToeMove()
            {
                User = _apiService.CurrentUser!
            };

            // This is matched on Name strings, so renaming a square button in the designer would
            // leave Point at its default value.
            if (sender is Button button)
            {
                switch (button.Name)
                {
                    case "btnSquare1":
                        move.Point = 1;
                        break;
                    case "btnSquare2":
                        move.Point = 2;
                        break;
                    case "btnSquare3":
                        move.Point = 3;
                        break;
                    case "btnSquare4":
                        move.Point = 4;
                        break;
                    case "btnSquare5":
                        move.Point = 5;
                        break;
                    case "btnSquare6":
                        move.Point = 6;
                        break;
                    case "btnSquare7":
                        move.Point = 7;
                        break;
                    case "btnSquare8":
                        move.Point = 8;
                        break;
                    case "btnSquare9":
                        move.Point = 9;
                        break;
                }
            }

            if (GameHubConnection != null && GameHubConnection.State == HubConnectionState.Connected && CurrentRoom != null)
            {
                await GameHubConnection.SendAsync("MakeMove", CurrentRoom.Id, move);
            }
        }

        private async void btnSend_Click(object sender, EventArgs e)
        {
            // Messages that are blank or only whitespace are not sent.
            if (GameHubConnection != null && GameHubConnection.State == HubConnectionState.Connected && CurrentRoom != null && !string.IsNullOrWhiteSpace(this.rtxtChatbox.Text))
            {
                // The "[username] " prefix is the format that the ReceiveMessage handler parses to
                // identify the sender.
                await GameHubConnection.SendAsync("SendRoomMessage", CurrentRoom.Id, $"[{_apiService.CurrentUser!.Username}] " + this.rtxtChatbox.Text);
                _audioService.PlaySoundEffect("sndSendClick");

                // The box is cleared only after a send; if the guard fails, the typed text stays.
                this.rtxtChatbox.Clear();
            }
        }

        private void rtxtChatbox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter reuses the Send button's path; the key press itself is not suppressed.
            if (e.KeyCode == Keys.Enter)
            {
                btnSend_Click(sender, e);
            }
        }

        /// <summary>
        /// Invoke needs a window handle and blocks the calling thread until the UI thread runs the
        /// change. The guard skips the call before the handle exists or after the form is disposed.
        /// </summary>
        private void ToggleBoardControl(bool toggle)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                Invoke(() =>
                {
                    pBoard.Enabled = toggle;
                });
            }
        }

        /// <summary>
        /// This sets all nine squares at once, including squares that already hold a symbol.
        /// </summary>
        private void ToggleAllSquareButtons(bool toggle)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                Invoke(() =>
                {
                    Span<Button> squares =
                    [
                        btnSquare1,
                        btnSquare2,
                        btnSquare3,
                        btnSquare4,
                        btnSquare5,
                        btnSquare6,
                        btnSquare7,
                        btnSquare8,
                        btnSquare9
                    ];

                    foreach (var square in squares)
                    {
                        square.Enabled = toggle;
                    }
                });
            }
        }

        /// <summary>
        /// Squares are re-enabled only once the SetSymbol call has completed. The picker panel is
        /// not hidden here; the GameStart handler hides it.
        /// </summary>
        private async Task SelectSymbol(TicTacToeSymbol symbol)
        {
            if (GameHubConnection != null && GameHubConnection.State == HubConnectionState.Connected && CurrentRoom != null)
            {
                await GameHubConnection.SendAsync("SetSymbol", CurrentRoom.Id, symbol);
                ToggleAllSquareButtons(true);
            }
        }

        private void UpdateBoardUI(TicTacToeMove move)
        {
            // The sound plays on the calling hub thread before the repaint is marshaled.
            if (IsHandleCreated && !IsDisposed && CurrentRoom != null)
            {
                _audioService.PlaySoundEffect("sndTTTMoveMade");

                Invoke(() =>
                {
                    // Only X or O sets an image and disables the square; any other value leaves
                    // the button as it was. Images are removed only by ClearBoard.
                    switch (CurrentRoom.Board.Square1)
                    {
                        case TicTacToeSymbol.X:
                            btnSquare1.BackgroundImage = Properties.Resources.X;
                            btnSquare1.Enabled = false;
                            break;
                        case TicTacToeSymbol.O:
                            btnSquare1.BackgroundImage = Properties.Resources.O;
                            btnSquare1.Enabled = false;
                            break;
                    };

                    switch (CurrentRoom.Board.Square2)
                    {
                        case TicTacToeSymbol.X:
                            btnSquare2.BackgroundImage = Properties.Resources.X;
                            btnSquare2.Enabled = false;
                            break;
                        case TicTacToeSymbol.O:
                            btnSquare2.BackgroundImage = Properties.Resources.O;
                            btnSquare2.Enabled = false;
                            break;
                    };

                    switch (CurrentRoom.Board.Square3)
                    {
                        case TicTacToeSymbol.X:
                            btnSquare3.BackgroundImage = Properties.Resources.X;
                            btnSquare3.Enabled = false;
                            break;
                        case TicTacToeSymbol.O:
                            btnSquare3.BackgroundImage = Properties.Resources.O;
                            btnSquare3.Enabled = false;
                            break;
                    };

                    switch (CurrentRoom.Board.Square4)
                    {
                        case TicTacToeSymbol.X:
                            btnSquare4.BackgroundImage = Properties.Resources.X;
                            btnSquare4.Enabled = false;
                            break;
                        case TicTacToeSymbol.O:
                            btnSquare4.BackgroundImage = Properties.Resources.O;
                            btnSquare4.Enabled = false;
                            break;
                    };

                    switch (CurrentRoom.Board.Square5)
                    {
                        case TicTacToeSymbol.X:
                            btnSquare5.BackgroundImage = Properties.Resources.X;
                            btnSquare5.Enabled = false;
                            break;
                        case TicTacToeSymbol.O:
                            btnSquare5.BackgroundImage = Properties.Resources.O;
                            btnSquare5.Enabled = false;
                            break;
                    };

                    switch (CurrentRoom.Board.Square6)
                    {
                        case TicTacToeSymbol.X:
                            btnSquare6.BackgroundImage = Properties.Resources.X;
                            btnSquare6.Enabled = false;
                            break;
                        case TicTacToeSymbol.O:
                            btnSquare6.BackgroundImage = Properties.Resources.O;
                            btnSquare6.Enabled = false;
                            break;
                    };

                    switch (CurrentRoom.Board.Square7)
                    {
                        case TicTacToeSymbol.X:
                            btnSquare7.BackgroundImage = Properties.Resources.X;
                            btnSquare7.Enabled = false;
                            break;
                        case TicTacToeSymbol.O:
                            btnSquare7.BackgroundImage = Properties.Resources.O;
                            btnSquare7.Enabled = false;
                            break;
                    };

                    switch (CurrentRoom.Board.Square8)
                    {
                        case TicTacToeSymbol.X:
                            btnSquare8.BackgroundImage = Properties.Resources.X;
                            btnSquare8.Enabled = false;
                            break;
                        case TicTacToeSymbol.O:
                            btnSquare8.BackgroundImage = Properties.Resources.O;
                            btnSquare8.Enabled = false;
                            break;
                    };

                    switch (CurrentRoom.Board.Square9)
                    {
                        case TicTacToeSymbol.X:
                            btnSquare9.BackgroundImage = Properties.Resources.X;
                            btnSquare9.Enabled = false;
                            break;
                        case TicTacToeSymbol.O:
                            btnSquare9.BackgroundImage = Properties.Resources.O;
                            btnSquare9.Enabled = false;
                            break;
                    };
                });
            }
        }

        private void AddChatMessage(string msg)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                Invoke(() =>
                {
                    // Each message gets its own line because a newline is appended.
                    this.rtxtChat.AppendText($"{msg}\n");
                });
            }
        }

        /// <summary>
        /// Removes images only. The RestartGame handler enables the squares and the board
        /// separately.
        /// </summary>
        private void ClearBoard()
        {
            if (IsHandleCreated && !IsDisposed)
            {
                Invoke(() =>
                {
                    Span<Button> squares =
                    [
                        btnSquare1,
                        btnSquare2,
                        btnSquare3,
                        btnSquare4,
                        btnSquare5,
                        btnSquare6,
                        btnSquare7,
                        btnSquare8,
                        btnSquare9
                    ];

                    foreach (var square in squares)
                    {
                        square.BackgroundImage = null;
                    }
                });
            }
        }
    }
}
