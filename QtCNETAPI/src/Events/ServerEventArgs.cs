/*
 * Payloads for the events GatewayService raises from hub callbacks and connection changes.
 * ServerMessageEventArgs serves both room messages and client function names, and
 * DirectMessageEventArgs pairs a message with its sender's profile. The two connection types hold
 * the exception the hub reported, which is null when the connection ended without one.
 */
using QtCNETAPI.Dtos.User;
using QtCNETAPI.Models;
using QtCNETAPI.Schema;

namespace QtCNETAPI.Events;

/// <summary>
/// A room message, as "username: text".
/// </summary>
public class ServerMessageEventArgs : EventArgs
{
    public string Message { get; set; } = string.Empty;
}

public class RoomListEventArgs : EventArgs
{
    public List<User> UserList { get; set; } = [];
}

public class GuestUserJoinEventArgs : EventArgs
{
    public string Username { get; set; } = string.Empty;
}

public class DirectMessageEventArgs : EventArgs
{
    public UserInformationDto User { get; set; } = new();
    public Message Message { get; set; } = new();
}

public class ServerConfigEventArgs : EventArgs
{
    public ServerConfig? ServerConfig { get; set; }
}

public class ServerConnectionClosedEventArgs : EventArgs
{
    public Exception? Error { get; set; }
}

public class ServerConnectionReconnectingEventArgs : EventArgs
{
    public Exception? Error { get; set; }
}
