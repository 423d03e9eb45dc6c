/// <summary>
/// DailyConfig.skip: where the "go" button of a daily task leads.
/// </summary>
public enum eTaskSkip
{
    Training = 1,
    AccArmy = 2,
    Wish = 3,
    Hospital = 4,
    Arsenal = 5,
    AccTechnology = 6,
    IncreaseGold = 7,
    IncreaseWood = 8,
    IncreaseStone = 9,
    IncreaseIron = 10,
    MapGold = 11,
    MapWood = 12,
    MapStone = 13,
    MapIronOre = 14,
    Alliance = 15,
    AccBuild = 16,
    RankList = 17,
}
