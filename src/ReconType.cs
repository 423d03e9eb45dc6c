/// <summary>
/// What a scout report is about (SpyInfo.type): a player's main castle or a resource mine.
/// </summary>
public enum ReconType
{
    MainBase = 1,
    ResourceMineType = 2,
}
