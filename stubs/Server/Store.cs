// Stand-in server's data: every account, session, room and contact, kept in one JSON file so that a
// restart keeps them.
using System.Text.Json;

namespace QtCNETServer;

public class Account
{
    public string Id { get; set; } = Guid.NewGuid().ToString();
    public string Username { get; set; } = "";
    public string Email { get; set; } = "";
    public string PasswordHash { get; set; } = "";
    public string Salt { get; set; } = "";
    public bool Verified { get; set; }
    public string? VerifyToken { get; set; }
    public string? ResetToken { get; set; }
    public string Bio { get; set; } = "";
    public DateTime DateOfBirth { get; set; }
    public string Role { get; set; } = "User";
    public int Status { get; set; }
    public int CurrencyAmount { get; set; }
    public int StockAmount { get; set; }
    public DateTime LastCurrencySpin { get; set; }
    public int ActiveProfileCosmetic { get; set; }
    public DateTime LastLogin { get; set; }
    public List<int> OwnedItems { get; set; } = [];
    public int NumberToGuess { get; set; }

    // The shapes the client reads: its User and UserInformationDto.
    public object ToUser() => new { Id, Username, Bio, DateOfBirth, Role, Status, CurrencyAmount, StockAmount, LastCurrencySpin, ActiveProfileCosmetic };
    public object ToInformation() => new { Id, Username, Bio, Status, CurrencyAmount, LastLogin, ProfileCosmeticId = ActiveProfileCosmetic };
}

public class Session
{
    public string Token { get; set; } = "";
    public string UserId { get; set; } = "";
    public DateTime Expires { get; set; }
}

public class RoomRecord
{
    public string Id { get; set; } = Guid.NewGuid().ToString();
    public string Name { get; set; } = "";
    public int UserCount { get; set; }
}

public class ContactRecord
{
    public string Id { get; set; } = Guid.NewGuid().ToString();
    public string OwnerId { get; set; } = "";
    public string UserId { get; set; } = "";
    public int OwnerStatus { get; set; }
    public int UserStatus { get; set; }
}

/// <summary>
/// All data; callers lock on the store while they read or change it, and call Save after a change.
/// </summary>
public partial class Store
{
    public List<Account> Accounts { get; set; } = [];
    public List<Session> Sessions { get; set; } = [];
    public List<RoomRecord> Rooms { get; set; } = [];
    public List<ContactRecord> Contacts { get; set; } = [];

    private string _path = "";

    public static Store Load(string folder)
    {
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, "store.json");
        Store store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) ?? new() : new();
        store._path = path;
        return store;
    }

    public void Save()
    {
        lock (this)
            File.WriteAllText(_path, JsonSerializer.Serialize(this));
    }

    public Account? FindByToken(string? token)
    {
        lock (this)
        {
            var session = Sessions.FirstOrDefault(s => s.Token == token && s.Expires > DateTime.UtcNow);
            return session == null ? null : Accounts.FirstOrDefault(a => a.Id == session.UserId);
        }
    }

    public Account? Find(string id)
    {
        lock (this)
            return Accounts.FirstOrDefault(a => a.Id == id);
    }
}
