/*
 * Body of a room or direct message sent through the hub.
 */
namespace QtCNETAPI.Models;

public class Message
{
    public string Content { get; set; } = string.Empty;
}
