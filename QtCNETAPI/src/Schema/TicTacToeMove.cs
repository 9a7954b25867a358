using QtCNETAPI.Models;

namespace QtCNETAPI.Schema;

public class TicTacToeMove
{
    public User User { get; set; } = new();
    /// <summary>
    /// The square, 1 to 9, left to right and top to bottom.
    /// </summary>
    public int Point { get; set; }
}
