/*
 * Kinds of store item; numbering starts at 1, so ClientCosmetic is 2.
 */
namespace QtCNETAPI.Enums;

public enum StoreItemType
{
    ProfileCosmetic = 1,
    ClientCosmetic
}
