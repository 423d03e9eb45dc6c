/// <summary>
/// GoodsConfig.shop: the goods shop's four pages are 400-403 (the page is shop - 400, UIShopPanel),
/// the fast shops start at 410 (FastShopView).
/// </summary>
public enum eShopType
{
    FastShopGold = 410,
    FastShopWood = 411,
    FastShopStone = 412,
    FastShopIronOre = 413,
    FastShopMnst = 414,
    FastShopWarHorn = 415,
    FastShopProtectTower = 416,
    FastShopVIPTime = 417,
    FastShopVIPCount = 418,
}
