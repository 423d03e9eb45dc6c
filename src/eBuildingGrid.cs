/// <summary>
/// Kind of a home-city plot: GridConfig.gridType and BuildingConfig.land. The numbers follow the
/// plot groups 92xx (feature) and 93xx (resource) of HomeBuildLogic.
/// </summary>
public enum eBuildingGrid
{
    Fea = 2,
    Res = 3,
    Other = 4,
}
