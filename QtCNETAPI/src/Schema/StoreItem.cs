/*
 * A store item priced in the user's currency; BuyStoreItem refreshes CurrentUser afterwards
 * because buying spends that currency.
 */
using QtCNETAPI.Enums;

namespace QtCNETAPI.Schema;

public class StoreItem
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public StoreItemType Type { get; set; }
    public int Price { get; set; }
    public string ThumbnailUrl { get; set; } = string.Empty;
    public string AssetUrl { get; set; } = string.Empty;
}
