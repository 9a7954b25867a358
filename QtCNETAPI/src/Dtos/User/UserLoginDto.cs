/*
 * Body of LoginAsync's auth/login request.
 */
namespace QtCNETAPI.Dtos.User;

public class UserLoginDto
{
    public string Email { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
    public bool RememberMe { get; set; }
}
