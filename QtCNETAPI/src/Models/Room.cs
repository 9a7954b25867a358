/*
 * A chat room; the lobby is a local Room with Id "LOBBY".
 */
namespace QtCNETAPI.Models;

public class Room
{
    public string Id { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public int UserCount { get; set; }
}
