/// <summary>
/// First value of a building cost entry [kind, id, count]: 1 a player property, 2 an item
/// (BuildingDatabase.IsBuildExpend).
/// </summary>
public enum eBuildConsumeType
{
    Material = 1,
    Item = 2,
}
