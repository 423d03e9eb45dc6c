/// <summary>
/// Player properties: PropertyConfig ids and the FinanceInfo types the server sends.
/// Currency (diamonds) is finance type 100 (WarInfoDatabase.cs:177); the four resources are the
/// codes the fast shop buys (UIFastShopItem.cs:115-124, SpyView.cs:136).
/// </summary>
public enum eProperty
{
    Currency = 100,
    Gold = 101,
    Wood = 102,
    Stone = 103,
    IronOre = 104,
}
