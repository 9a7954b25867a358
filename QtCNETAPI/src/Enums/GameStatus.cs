/*
 * Lists the states a two-player game moves through, from waiting to its outcomes.
 */
namespace QtCNETAPI.Enums;

public enum GameStatus
{
    WaitingForPlayer,
    SelectingSymbol,
    Ongoing,
    P1Win,
    P2Win,
    NoWin,
    PlayerDisconnected
}
