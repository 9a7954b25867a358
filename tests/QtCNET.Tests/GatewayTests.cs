/*
 * Exercises the chat and game hubs end to end against TestServer, each test signing up fresh users
 * so runs do not share state. Every expected event or hub callback is turned into a task before
 * the call that causes it, so a reply that arrives early is still caught, and each such task is
 * awaited with a ten second limit. Game tests reuse one setup that pairs two players and plays the
 * symbol choice, then send moves and compare the callbacks each side receives. Connections are
 * disposed at the end of each test.
 */
using Microsoft.AspNetCore.SignalR;
using Microsoft.AspNetCore.SignalR.Client;
using QtCNETAPI.Dtos.User;
using QtCNETAPI.Enums;
using QtCNETAPI.Events;
using QtCNETAPI.Models;
using QtCNETAPI.Schema;
using QtCNETAPI.Services.ApiService;
using QtCNETAPI.Services.GatewayService;
using Message = QtCNETAPI.Models.Message;
using Xunit;

namespace QtCNET.Tests;

/// <summary>
/// The chat hub through GatewayService, and the game hub through a connection built as TicTacToeGame builds it.
/// </summary>
public class GatewayTests
{
    private static async Task<GatewayService> Connect(IApiService api)
    {
        // StartAsync is awaited and the state asserted, so a test only proceeds on a live
        // connection; the last test shows that StartAsync on an unreachable host returns with the
        // state Disconnected instead of throwing.
        var gateway = new GatewayService(TestServer.Url + "/chat", api, TestServer.Logger);
        await gateway.StartAsync();
        Assert.Equal(HubConnectionState.Connected, gateway.HubConnection.State);
        return gateway;
    }

    private static async Task<T> Next<T>(Task<T> task)
    {
        // WhenAny hands back whichever task finished first, so the assert fails if the delay wins;
        // awaiting the task afterwards rethrows any exception it ended with.
        Assert.True(await Task.WhenAny(task, Task.Delay(10000)) == task, "timed out");
        return await task;
    }

    // The first event args of type T that match, from a handler added by subscribe.
    private static Task<T> Event<T>(Action<EventHandler> subscribe, Func<T, bool>? match = null) where T : EventArgs
    {
        // Continuations run asynchronously so that TrySetResult, called from the hub's event
        // thread, does not run the waiting test code inline on that thread.
        var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        // The handler is never removed and may see more matching events, so TrySetResult keeps the
        // first and ignores the rest where SetResult would throw.
        subscribe((_, e) => { if (e is T t && (match == null || match(t))) tcs.TrySetResult(t); });
        return Next(tcs.Task);
    }

    [Fact]
    public async Task RoomMessageReachesAnotherMemberAndCountsThem()
    {
        var (alice, _, _) = await TestServer.SignUpAsync("alice");
        var (bob, _, _) = await TestServer.SignUpAsync("bob");
        var room = (await (await TestServer.AdminAsync()).CreateRoomAsync("room" + Guid.NewGuid().ToString("N").Substring(0, 6))).Data;
        var ga = await Connect(alice);
        var gb = await Connect(bob);

        // Armed before either join, and matching only a list of two, so the earlier list holding
        // only alice is skipped.
        var bothIn = Event<RoomListEventArgs>(h => ga.OnRoomUserListReceived += h, e => e.UserList.Count == 2);
        await ga.JoinRoomAsync(room);
        await gb.JoinRoomAsync(room);
        Assert.Contains((await bothIn).UserList, u => u.Username == bob.CurrentUser.Username);
        Assert.Equal(2, (await alice.GetAllRoomsAsync()).Data.Single(r => r.Id == room.Id).UserCount);

        var received = Event<ServerMessageEventArgs>(h => gb.OnRoomMessageReceived += h);
        // The content itself holds a colon, and the expected text is the sender's username, ": ",
        // then the content unchanged.
        await ga.PostMessageAsync(new Message { Content = "hello: there" });
        Assert.Equal($"{alice.CurrentUser.Username}: hello: there", (await received).Message);

        // Matching a list of one waits for the update sent after bob leaves rather than any
        // earlier two-member list.
        var aliceAlone = Event<RoomListEventArgs>(h => ga.OnRoomUserListReceived += h, e => e.UserList.Count == 1);
        await gb.LeaveRoomAsync();
        await aliceAlone;
        Assert.Null(gb.CurrentRoom);
        Assert.Equal(1, (await alice.GetAllRoomsAsync()).Data.Single(r => r.Id == room.Id).UserCount);
        await ga.DisposeAsync();
        await gb.DisposeAsync();
    }

    [Fact]
    public async Task JoiningNullRoomJoinsTheLobby()
    {
        var (api, _, _) = await TestServer.SignUpAsync("lobby");
        var gateway = await Connect(api);
        var list = Event<RoomListEventArgs>(h => gateway.OnRoomUserListReceived += h);
        // A null room puts the gateway in the lobby, and the lobby's user list must include this
        // user.
        await gateway.JoinRoomAsync(null);
        Assert.True(gateway.InLobby);
        Assert.Contains((await list).UserList, u => u.Id == api.CurrentUser.Id);
        await gateway.DisposeAsync();
    }

    [Fact]
    public async Task DirectMessageArrivesWithItsSender()
    {
        var (alice, _, _) = await TestServer.SignUpAsync("alice");
        var (bob, _, _) = await TestServer.SignUpAsync("bob");
        var ga = await Connect(alice);
        var gb = await Connect(bob);

        var received = Event<DirectMessageEventArgs>(h => gb.OnDirectMessageReceived += h);
        await ga.SendDirectMessageAsync(new UserInformationDto { Id = bob.CurrentUser.Id }, new Message { Content = "psst" });
        var dm = await received;
        Assert.Equal("psst", dm.Message.Content);
        Assert.Equal(alice.CurrentUser.Id, dm.User.Id);
        Assert.Equal(alice.CurrentUser.Username, dm.User.Username);
        await ga.DisposeAsync();
        await gb.DisposeAsync();
    }

    [Fact]
    public async Task StoppingGoesOfflineAndStartingAgainReconnects()
    {
        var (alice, _, _) = await TestServer.SignUpAsync("alice");
        var (bob, _, _) = await TestServer.SignUpAsync("bob");
        var ga = await Connect(alice);
        var gb = await Connect(bob);
        // Status 1 stands for online here and 0, checked below, for offline.
        Assert.Equal(1, (await alice.GetUserInformationAsync(bob.CurrentUser.Id)).Data.Status);

        // Subscribed before StopAsync so the refresh sent for bob's disconnect cannot be missed.
        var refreshed = Event<EventArgs>(h => ga.OnRefreshUserListsReceived += h);
        await gb.StopAsync();
        await refreshed; // perhaps still the one for bob's connection: the status is read until it changes
        UserInformationDto info;
        // Polls up to 50 times at 100 ms, about five seconds, and stops early once the status
        // reads 0.
        for (int i = 0; (info = (await alice.GetUserInformationAsync(bob.CurrentUser.Id)).Data).Status != 0 && i < 50; i++) await Task.Delay(100);
        Assert.Equal(0, info.Status);
        // LastLogin is set when bob goes offline, so it must lie within the last minute.
        Assert.True(DateTime.UtcNow - info.LastLogin.ToUniversalTime() < TimeSpan.FromMinutes(1));

        await gb.StartAsync();
        Assert.Equal(HubConnectionState.Connected, gb.HubConnection.State);
        await ga.DisposeAsync();
        await gb.DisposeAsync();

        // Nothing listens on port 1, so the connection cannot be made.
        var unreachable = new GatewayService("http://localhost:1/chat", alice, TestServer.Logger);
        await unreachable.StartAsync();
        Assert.Equal(HubConnectionState.Disconnected, unreachable.HubConnection.State);
    }

    private static async Task<HubConnection> Player(IApiService api)
    {
        // The token is read from api.SessionToken each time the connection asks for one, not
        // copied once.
        var hub = new HubConnectionBuilder()
            .WithUrl($"{TestServer.Url}/tttgame", options => options.AccessTokenProvider = () => Task.FromResult(api.SessionToken))
            .WithAutomaticReconnect()
            .Build();
        await hub.StartAsync();
        return hub;
    }

    private static Task<GameRoom> Expect(HubConnection hub, string method)
    {
        var tcs = new TaskCompletionSource<GameRoom>(TaskCreationOptions.RunContinuationsAsynchronously);
        // The handler stays registered, so later calls of the same method are ignored by
        // TrySetResult.
        hub.On<GameRoom>(method, room => tcs.TrySetResult(room));
        return Next(tcs.Task);
    }

    private static Task<(GameRoom room, string left)> ExpectEnd(HubConnection hub)
    {
        var tcs = new TaskCompletionSource<(GameRoom, string)>(TaskCreationOptions.RunContinuationsAsynchronously);
        // The string names the player who left; a normal win sends an empty one.
        hub.On<GameRoom, string>("GameEnd", (room, left) => tcs.TrySetResult((room, left)));
        return Next(tcs.Task);
    }

    // Pairs two new players; player 1 has chosen X and is to move.
    private static async Task<(IApiService a1, HubConnection p1, IApiService a2, HubConnection p2, string roomId)> StartGame()
    {
        var (a1, _, _) = await TestServer.SignUpAsync("p1");
        var (a2, _, _) = await TestServer.SignUpAsync("p2");
        var p1 = await Player(a1);
        var p2 = await Player(a2);
        // The first FindRoom leaves p1 waiting alone in a room whose Player1 is p1.
        var waiting = Expect(p1, "WaitingForPlayer");
        await p1.InvokeAsync("FindRoom");
        Assert.Equal(a1.CurrentUser.Id, (await waiting).Player1!.Id);

        var select = Expect(p1, "SelectSymbol");
        var selecting = Expect(p2, "SelectingSymbol");
        // The second FindRoom pairs the two: p1 is asked to choose a symbol while p2 is told the
        // other is choosing.
        await p2.InvokeAsync("FindRoom");
        var room = await select;
        Assert.Equal(a2.CurrentUser.Id, (await selecting).Player2!.Id);

        var turn = Expect(p1, "StartTurn");
        var wait = Expect(p2, "EndTurn");
        // After p1 picks X, p1 starts its turn on a blank board and p2 is sent EndTurn.
        await p1.InvokeAsync("SetSymbol", room.Id, TicTacToeSymbol.X);
        Assert.Equal(TicTacToeSymbol.Blank, (await turn).Board.Square5);
        await wait;
        return (a1, p1, a2, p2, room.Id);
    }

    private static Task Move(HubConnection hub, IApiService api, string roomId, int point) =>
        hub.InvokeAsync("MakeMove", roomId, new TicTacToeMove { User = api.CurrentUser, Point = point });

    [Fact]
    public async Task MoveOutOfTurnIsRefusedAndALineOfThreeWins()
    {
        var (a1, p1, a2, p2, roomId) = await StartGame();
        // p2 is refused before any move because it is not its turn; after p1 takes point 1, p2 is
        // refused again because that square is taken.
        await Assert.ThrowsAsync<HubException>(() => Move(p2, a2, roomId, 1));
        await Move(p1, a1, roomId, 1);
        await Assert.ThrowsAsync<HubException>(() => Move(p2, a2, roomId, 1));
        // X then holds points 1 and 2 and O holds 4 and 5, so X at point 3 completes the line of
        // squares 1 to 3.
        await Move(p2, a2, roomId, 4);
        await Move(p1, a1, roomId, 2);
        await Move(p2, a2, roomId, 5);

        var end = ExpectEnd(p2);
        await Move(p1, a1, roomId, 3);
        var (room, left) = await end;
        Assert.Equal(GameStatus.P1Win, room.Status);
        Assert.Equal(TicTacToeSymbol.O, room.Board.Square4);
        Assert.Equal(TicTacToeSymbol.X, room.Board.Square3);
        Assert.Equal("", left);

        // p2 restarts: it gets RestartGame with a cleared board and p1 is asked to choose a symbol
        // again.
        var restarted = Expect(p2, "RestartGame");
        var select = Expect(p1, "SelectSymbol");
        await p2.InvokeAsync("RestartGame", roomId);
        Assert.Equal(TicTacToeSymbol.Blank, (await restarted).Board.Square1);
        await select;
        await p1.DisposeAsync();
        await p2.DisposeAsync();
    }

    [Fact]
    public async Task LeavingEndsTheGameForTheOther()
    {
        var (_, p1, a2, p2, _) = await StartGame();
        var end = ExpectEnd(p1);
        // Stopping p2's connection counts as leaving, so p1 gets GameEnd with PlayerDisconnected
        // and p2's username.
        await p2.StopAsync();
        var (room, left) = await end;
        Assert.Equal(GameStatus.PlayerDisconnected, room.Status);
        Assert.Equal(a2.CurrentUser.Username, left);
        await p1.DisposeAsync();
    }
}
