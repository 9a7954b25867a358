/*
 * Tic-tac-toe match state: two player slots, a status and a nine-square board. Both players are
 * nullable, so a room can exist with one seat or both seats empty. Every square starts Blank, so a
 * new GameRoom always holds an empty board.
 */
using QtCNETAPI.Enums;
using QtCNETAPI.Models;

namespace QtCNETAPI.Schema;

public class GameRoom
{
    public string Id { get; set; } = string.Empty;
    public User? Player1 { get; set; }
    public User? Player2 { get; set; }
    public GameStatus Status { get; set; }
    public TicTacToeBoard Board { get; set; } = new();
}

public class TicTacToeBoard
{
    public TicTacToeSymbol Square1 { get; set; } = TicTacToeSymbol.Blank;
    public TicTacToeSymbol Square2 { get; set; } = TicTacToeSymbol.Blank;
    public TicTacToeSymbol Square3 { get; set; } = TicTacToeSymbol.Blank;
    public TicTacToeSymbol Square4 { get; set; } = TicTacToeSymbol.Blank;
    public TicTacToeSymbol Square5 { get; set; } = TicTacToeSymbol.Blank;
    public TicTacToeSymbol Square6 { get; set; } = TicTacToeSymbol.Blank;
    public TicTacToeSymbol Square7 { get; set; } = TicTacToeSymbol.Blank;
    public TicTacToeSymbol Square8 { get; set; } = TicTacToeSymbol.Blank;
    public TicTacToeSymbol Square9 { get; set; } = TicTacToeSymbol.Blank;
}
