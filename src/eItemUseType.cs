/// <summary>
/// Where UIUseItemPanelView was opened from: the backpack (None) or the fast shop, which is
/// refreshed after the use.
/// </summary>
public enum eItemUseType
{
    None = 0,
    FastShop = 1,
}
