/*
 * Carries another user's public profile; the user list, single profile lookups and each direct
 * message's sender use it.
 */
namespace QtCNETAPI.Dtos.User;

public class UserInformationDto
{
    public string Id { get; set; } = string.Empty;
    public string Username { get; set; } = string.Empty;
    public string Bio { get; set; } = string.Empty;
    public int Status { get; set; }
    public int CurrencyAmount { get; set; }
    public DateTime LastLogin { get; set; }
    public int ProfileCosmeticId { get; set; }
}
