/*
 * Keeps one SignalR hub connection and turns each server callback into a .NET event with a typed
 * args object. The connection is built on the first StartAsync, authenticates with ApiService's
 * current session token and reconnects automatically. CurrentRoom and InLobby record where the
 * client sits, and RejoinAsync replays that after starting and after every reconnect. Join, leave
 * and send calls all use HubConnection, so StartAsync must have built it first.
 */
using Microsoft.AspNetCore.SignalR.Client;
using QtCNETAPI.Dtos.User;
using QtCNETAPI.Events;
using QtCNETAPI.Models;
using QtCNETAPI.Schema;
using QtCNETAPI.Services.ApiService;

namespace QtCNETAPI.Services.GatewayService;

/// <summary>
/// The chat hub connection. Joins are sent without waiting for the server, so a room's user list
/// arrives after the join call returns. In the lobby, CurrentRoom is a placeholder with Id "LOBBY".
/// A client function arrives as ServerMessageEventArgs holding the function's name.
/// </summary>
public class GatewayService : IGatewayService
{
    private readonly string _hubUrl;
    private readonly IApiService _apiService;
    private readonly LoggingService _logger;

    /// <summary>
    /// Null before the first join and after LeaveRoomAsync.
    /// </summary>
    public Room CurrentRoom { get; private set; }
    /// <summary>
    /// Together with CurrentRoom, decides what RejoinAsync replays: the lobby, the stored room, or
    /// nothing.
    /// </summary>
    public bool InLobby { get; private set; }
    /// <summary>
    /// Null until StartAsync builds it, and null again after DisposeAsync.
    /// </summary>
    public HubConnection HubConnection { get; private set; }

    public event EventHandler OnRoomMessageReceived;
    public event EventHandler OnRoomUserListReceived;
    public event EventHandler OnRoomDeleted;
    public event EventHandler OnGuestUserJoin;
    public event EventHandler OnClientFunctionReceived;
    public event EventHandler OnDirectMessageReceived;
    public event EventHandler OnRefreshUserListsReceived;
    public event EventHandler OnRefreshRoomListReceived;
    public event EventHandler OnRefreshContactsListReceived;
    public event EventHandler OnServerConfigReceived;
    public event EventHandler OnServerDisconnect;
    public event EventHandler OnServerReconnecting;
    public event EventHandler OnServerReconnected;
    public event EventHandler OnUserForceLogout;

    public GatewayService(string hubUrl, IApiService apiService, LoggingService logger)
    {
        _hubUrl = hubUrl;
        _apiService = apiService;
        _logger = logger;
    }

    private HubConnection Build()
    {
        // The token provider is a closure read on every connect and reconnect, so a token
        // refreshed after login is used without rebuilding; automatic reconnect uses the library's
        // default delays of 0, 2, 10 and 30 seconds, then gives up and raises Closed.
        var hub = new HubConnectionBuilder()
            .WithUrl(_hubUrl, options => options.AccessTokenProvider = () => Task.FromResult(_apiService.SessionToken))
            .WithAutomaticReconnect()
            .Build();

        // Each name must match the server's method name and argument types; a mismatched name
        // simply never fires.
        hub.On<string>("ReceiveMessage", m => OnRoomMessageReceived?.Invoke(this, new ServerMessageEventArgs { Message = m }));
        hub.On<List<User>>("RoomUserList", l => OnRoomUserListReceived?.Invoke(this, new RoomListEventArgs { UserList = l }));
        hub.On("RoomDeleted", () => OnRoomDeleted?.Invoke(this, EventArgs.Empty));
        hub.On<string>("GuestUserJoin", u => OnGuestUserJoin?.Invoke(this, new GuestUserJoinEventArgs { Username = u }));
        // Client functions reuse ServerMessageEventArgs, so Message holds the function name, not
        // chat text.
        hub.On<string>("ClientFunction", f => OnClientFunctionReceived?.Invoke(this, new ServerMessageEventArgs { Message = f }));
        // Argument order matters: the message comes first, then the sender's profile.
        hub.On<Message, UserInformationDto>("ReceiveDirectMessage", (m, u) => OnDirectMessageReceived?.Invoke(this, new DirectMessageEventArgs { Message = m, User = u }));
        hub.On("RefreshUserLists", () => OnRefreshUserListsReceived?.Invoke(this, EventArgs.Empty));
        hub.On("RefreshRoomList", () => OnRefreshRoomListReceived?.Invoke(this, EventArgs.Empty));
        hub.On("RefreshContactsList", () => OnRefreshContactsListReceived?.Invoke(this, EventArgs.Empty));
        hub.On<ServerConfig>("ReceiveServerConfig", c => OnServerConfigReceived?.Invoke(this, new ServerConfigEventArgs { ServerConfig = c }));
        hub.On("ForceSignOut", () => OnUserForceLogout?.Invoke(this, EventArgs.Empty));

        // Fires when automatic reconnect gives up, when the connection is stopped and during
        // DisposeAsync.
        hub.Closed += error =>
        {
            _logger.LogString($"Hub connection closed: {error?.Message}");
            OnServerDisconnect?.Invoke(this, new ServerConnectionClosedEventArgs { Error = error });
            return Task.CompletedTask;
        };
        hub.Reconnecting += error =>
        {
            OnServerReconnecting?.Invoke(this, new ServerConnectionReconnectingEventArgs { Error = error });
            return Task.CompletedTask;
        };
        hub.Reconnected += async _ =>
        {
            // The server forgets a connection's group when it drops.
            await RejoinAsync();
            // Raised after the rejoin send, so listeners can rely on the room having been
            // requested again.
            OnServerReconnected?.Invoke(this, EventArgs.Empty);
        };
        return hub;
    }

    public async Task StartAsync()
    {
        // Built once and reused; after DisposeAsync the property is null, so a later start builds
        // a new connection.
        HubConnection ??= Build();
        // Connected, connecting or reconnecting connections are left alone, so a second call does
        // nothing.
        if (HubConnection.State != HubConnectionState.Disconnected) return;
        try
        {
            await HubConnection.StartAsync();
            // Replays the last lobby or room choice; on a first start nothing is set, so nothing
            // is sent.
            await RejoinAsync();
        }
        catch (Exception ex)
        {
            // Failures are only logged, so callers must check HubConnection.State to learn whether
            // it connected.
            _logger.LogString($"Could not connect to {_hubUrl}: {ex.Message}");
        }
    }

    public async Task StopAsync()
    {
        // Stopping keeps the connection object, so StartAsync can start it again.
        if (HubConnection is not null) await HubConnection.StopAsync();
    }

    public async Task DisposeAsync()
    {
        // Returns quietly when nothing was built or it was already disposed.
        if (HubConnection is not { } hub) return;
        HubConnection = null; // the Closed handlers run while it is disposed
        await hub.DisposeAsync();
    }

    /// <summary>
    /// The lobby takes precedence over CurrentRoom, because JoinLobbyAsync also sets CurrentRoom to
    /// the placeholder.
    /// </summary>
    private Task RejoinAsync() => InLobby ? JoinLobbyAsync() : CurrentRoom is not null ? JoinRoomAsync(CurrentRoom) : Task.CompletedTask;

    public async Task JoinLobbyAsync()
    {
        // State changes only after the send succeeds, so a thrown send leaves CurrentRoom and
        // InLobby as they were.
        await HubConnection.SendAsync("JoinLobby");
        CurrentRoom = new Room { Id = "LOBBY", Name = "Lobby" };
        InLobby = true;
    }

    public async Task JoinRoomAsync(Room room)
    {
        // A null room means the lobby.
        if (room is null)
        {
            await JoinLobbyAsync();
            return;
        }
        // Only the room Id goes to the hub; the Room object is kept locally as given.
        await HubConnection.SendAsync("JoinRoom", room.Id);
        CurrentRoom = room;
        InLobby = false;
    }

    public async Task LeaveRoomAsync()
    {
        await HubConnection.SendAsync("LeaveRoom");
        // Clearing both makes RejoinAsync send nothing after a reconnect.
        CurrentRoom = null;
        InLobby = false;
    }

    /// <summary>
    /// The message goes to whatever room the server has this connection in; CurrentRoom is not
    /// sent.
    /// </summary>
    public Task PostMessageAsync(Message message) => HubConnection.SendAsync("SendMessage", message);

    /// <summary>
    /// Only the recipient's Id is sent, so the rest of the dto may be empty.
    /// </summary>
    public Task SendDirectMessageAsync(UserInformationDto user, Message message) => HubConnection.SendAsync("SendDirectMessage", user.Id, message);

    /// <summary>
    /// The integer follows the client's UserStatus: 0 offline, 1 online, 2 away, 3 do not disturb.
    /// </summary>
    public Task UpdateStatus(int status) => HubConnection.SendAsync("UpdateStatus", status);
}
