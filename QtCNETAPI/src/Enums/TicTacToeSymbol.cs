/*
 * Cell marks for tic-tac-toe; the default value is X, not Blank.
 */
namespace QtCNETAPI.Enums;

public enum TicTacToeSymbol
{
    X, O, Blank
}
