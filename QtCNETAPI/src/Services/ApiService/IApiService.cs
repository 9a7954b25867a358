using QtCNETAPI.Dtos.User;
using QtCNETAPI.Enums;
using QtCNETAPI.Models;
using QtCNETAPI.Schema;

namespace QtCNETAPI.Services.ApiService;

/// <summary>
/// The server's HTTP API. Every call answers with a ServiceResponse; a refusal or an unreachable
/// server gives Success = false and a message, not an exception.
/// </summary>
public interface IApiService
{
    /// <summary>
    /// The signed-in user, kept current after every call that changes it.
    /// </summary>
    User CurrentUser { get; }
    string? SessionToken { get; }
    event EventHandler OnCurrentUserUpdate;

    Task<ServiceResponse<string>> PingServerAsync();
    /// <summary>
    /// Data is the session token, which RefreshLogin accepts later.
    /// </summary>
    Task<ServiceResponse<string>> LoginAsync(UserLoginDto login);
    Task<ServiceResponse<string>> RefreshLogin(string token);
    Task<ServiceResponse<User>> RegisterAsync(UserDto user);
    Task<ServiceResponse<bool>> ResendVerificationEmail(string email);
    Task<ServiceResponse<bool>> SendPasswordResetEmail(string email);
    Task<ServiceResponse<bool>> ResetPassword(UserPasswordResetDto reset);

    Task<ServiceResponse<List<UserInformationDto>>> GetAllUsersAsync();
    Task<ServiceResponse<UserInformationDto>> GetUserInformationAsync(string id);
    Task<ServiceResponse<byte[]?>> GetUserProfilePic(string userId);
    Task<ServiceResponse<string>> UpdateUserProfilePic(string filePath);
    Task<ServiceResponse<User>> UpdateUserInformationAsync(UserUpdateInformationDto user);
    Task<ServiceResponse<string>> DeleteUserById(string id);

    /// <summary>
    /// The rooms without the lobby, which the caller adds.
    /// </summary>
    Task<ServiceResponse<List<Room>>> GetAllRoomsAsync();
    Task<ServiceResponse<Room>> CreateRoomAsync(string name);

    Task<ServiceResponse<List<Contact>>> GetCurrentUserContacts();
    Task<ServiceResponse<Contact>> AddContactToCurrentUser(string userId);
    Task<ServiceResponse<Contact>> AcceptContactRequest(string userId);
    /// <summary>
    /// Removes a contact, and also cancels or declines a request.
    /// </summary>
    Task<ServiceResponse<string>> RemoveContactFromCurrentUser(string userId);

    /// <summary>
    /// A spin claim is allowed once a day.
    /// </summary>
    Task<ServiceResponse<User>> AddCurrencyToCurrentUser(int amount, bool isSpinClaim = false);
    Task<ServiceResponse<int>> GetCurrentStockPrice();
    /// <summary>
    /// Data is the user with the new StockAmount and CurrencyAmount.
    /// </summary>
    Task<ServiceResponse<User>> BuyStock(int amount);
    Task<ServiceResponse<User>> SellStock(int amount);

    Task<ServiceResponse<List<StoreItem>>> GetStoreItems();
    Task<ServiceResponse<StoreItem>> GetStoreItem(int id);
    /// <summary>
    /// Data is the item when the current user owns it, else null.
    /// </summary>
    Task<ServiceResponse<StoreItem?>> GetOwnedStoreItem(int id);
    Task<ServiceResponse<bool>> BuyStoreItem(int id);

    /// <summary>
    /// Guesses the number the server picked for this user; Correct starts a new number.
    /// </summary>
    Task<ServiceResponse<NumberGuessResult>> GuessRandomNumber(int guess);
}
