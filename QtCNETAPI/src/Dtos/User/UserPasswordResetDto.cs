/*
 * Body of ResetPassword: the emailed token and new password.
 */
namespace QtCNETAPI.Dtos.User;

public class UserPasswordResetDto
{
    public string Token { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
}
