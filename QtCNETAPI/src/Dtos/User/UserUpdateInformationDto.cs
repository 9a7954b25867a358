/*
 * Sent by UpdateUserInformationAsync as a PUT to users; the answer becomes CurrentUser when Id
 * matches.
 */
namespace QtCNETAPI.Dtos.User;

public class UserUpdateInformationDto
{
    public string Id { get; set; } = string.Empty;
    public string Username { get; set; } = string.Empty;
    public string Bio { get; set; } = string.Empty;
    public DateTime DateOfBirth { get; set; }
    public int ProfileCosmeticId { get; set; }
}
