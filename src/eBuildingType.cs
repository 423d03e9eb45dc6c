/// <summary>
/// BuildingConfig.buildingType. Building names are language ids "201" + type (2 digits) + level
/// (2 digits): 2010101 the castle, 2011401 the arrow tower, 2011601/2011801/2011901 the
/// sawmill, quarry and iron mine (WarInfoDatabase.cs:325-337, ReconInfoDetailView_*.cs).
/// Army types (eArmyType) lie above this range, because a main task's buildingType holds either.
/// </summary>
public enum eBuildingType
{
    None = 0,
    Castle = 1,
    Training = 2,
    Laboratory = 3,
    Overlook = 4,
    Hospital = 5,
    Arsenal = 6,
    Rank = 7,
    Warehouse = 8,
    DragonCamp = 9,
    Wigwam = 10,
    Wish = 11,
    Tower = 14,
    GoldOre = 15,
    Sawmill = 16,
    Quarry = 18,
    IronOre = 19,
}
