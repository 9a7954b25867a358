/*
 * Declares the client side of a SignalR hub connection. It covers starting, stopping and disposing
 * the connection, joining the lobby or a room, and sending room messages, direct messages and
 * status updates. Incoming traffic arrives through events for messages, list refreshes, server
 * config and connection changes, and every event uses the plain EventHandler signature.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR.Client;
using QtCNETAPI.Dtos.User;
using QtCNETAPI.Models;

namespace QtCNETAPI.Services.GatewayService;

public interface IGatewayService
{
    Room CurrentRoom { get; }
    bool InLobby { get; }
    /// <summary>
    /// Exposes the underlying SignalR connection, so callers can reach the hub beyond the methods
    /// listed here.
    /// </summary>
    HubConnection HubConnection { get; }
    Task StartAsync();
    Task StopAsync();
    Task DisposeAsync();
    Task JoinLobbyAsync();
    Task JoinRoomAsync(Room room);
    Task LeaveRoomAsync();
    Task PostMessageAsync(Message message);
    Task SendDirectMessageAsync(UserInformationDto user, Message message);
    Task UpdateStatus(int status);

    event EventHandler OnRoomMessageReceived;
    event EventHandler OnRoomUserListReceived;
    event EventHandler OnRoomDeleted;
    event EventHandler OnGuestUserJoin;
    event EventHandler OnClientFunctionReceived;
    event EventHandler OnDirectMessageReceived;
    event EventHandler OnRefreshUserListsReceived;
    event EventHandler OnRefreshRoomListReceived;
    event EventHandler OnRefreshContactsListReceived;
    event EventHandler OnServerConfigReceived;
    /// <summary>
    /// These three events report connection state rather than hub messages.
    /// </summary>
    event EventHandler OnServerDisconnect;
    event EventHandler OnServerReconnecting;
    event EventHandler OnServerReconnected;
    event EventHandler OnUserForceLogout;
}
