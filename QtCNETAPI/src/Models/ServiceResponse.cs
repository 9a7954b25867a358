/*
 * Envelope for every ApiService answer; Success stays true when the JSON omits it.
 */
namespace QtCNETAPI.Models;

public class ServiceResponse<T>
{
    public T? Data { get; set; }
    public bool Success { get; set; } = true;
    public string Message { get; set; } = string.Empty;
}
