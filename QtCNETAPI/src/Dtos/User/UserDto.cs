namespace QtCNETAPI.Dtos.User;

/// <summary>
/// What a new account is registered with.
/// </summary>
public class UserDto
{
    public string Username { get; set; } = string.Empty;
    public string Email { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
    public DateTime DateOfBirth { get; set; }
}
