// Stand-in for the chat server's hub (/chat): presence, the lobby and rooms, room and direct messages.
using System.Collections.Concurrent;
using Microsoft.AspNetCore.SignalR;

namespace QtCNETServer;

public class ChatMessage
{
    public string Content { get; set; } = "";
}

public class ChatHub(Store store, IConfiguration config) : Hub
{
    public const string Lobby = "LOBBY";

    private record Connection(string UserId, string? Group);

    // Every open connection, with its user and the group (the lobby or a room id) it is in.
    private static readonly ConcurrentDictionary<string, Connection> Connections = new();

    private Account Me => store.Find(Context.UserIdentifier!)!;

    public override async Task OnConnectedAsync()
    {
        Connections[Context.ConnectionId] = new(Context.UserIdentifier!, null);
        SetStatus(Me, 1);
        await Clients.Caller.SendAsync("ReceiveServerConfig", new { IsDown = config.GetValue<bool>("IsDown"), IsDownMessage = config["IsDownMessage"] ?? "" });
        await Clients.All.SendAsync("RefreshUserLists");
        await Clients.All.SendAsync("RefreshContactsList");
        await Clients.Caller.SendAsync("RefreshRoomList");
    }

    public override async Task OnDisconnectedAsync(Exception? exception)
    {
        await LeaveRoom();
        Connections.TryRemove(Context.ConnectionId, out _);
        if (!Connections.Values.Any(c => c.UserId == Context.UserIdentifier))
        {
            var me = Me;
            lock (store)
                me.LastLogin = DateTime.UtcNow;
            SetStatus(me, 0);
            await Clients.Others.SendAsync("RefreshUserLists");
        }
    }

    public Task JoinLobby() => Join(Lobby);

    public Task JoinRoom(string roomId) => Join(roomId);

    private async Task Join(string group)
    {
        await LeaveRoom();
        await Groups.AddToGroupAsync(Context.ConnectionId, group);
        Connections[Context.ConnectionId] = new(Context.UserIdentifier!, group);
        await GroupChanged(group);
    }

    public async Task LeaveRoom()
    {
        if (!Connections.TryGetValue(Context.ConnectionId, out var connection) || connection.Group is not { } group)
            return;
        Connections[Context.ConnectionId] = connection with { Group = null };
        await Groups.RemoveFromGroupAsync(Context.ConnectionId, group);
        await GroupChanged(group);
    }

    // Sends the group its members and stores a room's user count.
    private async Task GroupChanged(string group)
    {
        List<string> ids;
        lock (store) // read under the lock, so that of two joins at once the later count is stored last
        {
            ids = Connections.Values.Where(c => c.Group == group).Select(c => c.UserId).Distinct().ToList();
            if (store.Rooms.FirstOrDefault(r => r.Id == group) is { } room)
                room.UserCount = ids.Count;
        }
        store.Save();
        var users = ids.Select(store.Find).OfType<Account>().Select(a => a.ToUser()).ToList();
        await Clients.Group(group).SendAsync("RoomUserList", users);
        await Clients.All.SendAsync("RefreshRoomList");
    }

    public async Task SendMessage(ChatMessage message)
    {
        if (Connections.TryGetValue(Context.ConnectionId, out var connection) && connection.Group is { } group)
            await Clients.Group(group).SendAsync("ReceiveMessage", $"{Me.Username}: {message.Content}");
    }

    public Task SendDirectMessage(string userId, ChatMessage message) =>
        Clients.User(userId).SendAsync("ReceiveDirectMessage", message, Me.ToInformation());

    public async Task UpdateStatus(int status)
    {
        SetStatus(Me, status);
        await Clients.All.SendAsync("RefreshUserLists");
        await Clients.All.SendAsync("RefreshContactsList");
    }

    private void SetStatus(Account account, int status)
    {
        lock (store)
            account.Status = status;
        store.Save();
    }
}
