/// <summary>
/// UpdateBuilding.type of the build queue; the same numbers as eBuildingState and as the
/// completion push's oper (1 build, 2 upgrade, 3 demolish).
/// </summary>
public enum eCBuildingType
{
    NEW = 1,
    LEVELUP = 2,
    DESTROY = 3,
}
