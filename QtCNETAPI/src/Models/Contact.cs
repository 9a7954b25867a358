namespace QtCNETAPI.Models;

/// <summary>
/// One contact record seen from both sides: the owner sent the request to the user.
/// </summary>
public class Contact
{
    public string Id { get; set; } = string.Empty;
    public string OwnerId { get; set; } = string.Empty;
    public string UserId { get; set; } = string.Empty;
    public ContactStatus OwnerStatus { get; set; }
    public ContactStatus UserStatus { get; set; }

    public enum ContactStatus
    {
        Pending,
        Requested,
        Accepted
    }
}
