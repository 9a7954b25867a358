/*
 * The signed-in user's full record, held as ApiService.CurrentUser and also carried in room user
 * lists and game rooms; Role is "User" unless set.
 */
namespace QtCNETAPI.Models;

public class User
{
    public string Id { get; set; } = string.Empty;
    public string Username { get; set; } = string.Empty;
    public string Bio { get; set; } = string.Empty;
    public DateTime DateOfBirth { get; set; }
    public string Role { get; set; } = "User";
    public int Status { get; set; }
    public int CurrencyAmount { get; set; }
    public int StockAmount { get; set; }
    public DateTime LastCurrencySpin { get; set; }
    public int ActiveProfileCosmetic { get; set; }
}
