/// <summary>
/// MapFieldConfig.type of a resource tile. Field names are language ids "204" + type + level:
/// 2040101 the gold mine, 2040501 the diamond mine (WarInfoDatabase.cs:325, 337).
/// </summary>
public enum eResourceType
{
    GoldMine = 1,
    Sawmill = 2,
    Quarry = 3,
    IronOre = 4,
    DiamondMine = 5,
}
