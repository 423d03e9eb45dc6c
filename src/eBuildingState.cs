/// <summary>
/// A building's job; Construction to Destroy are the build queue's types (BuildingDatabase.cs:82,
/// eCBuildingType). An idle building is both None and Normal: BuildingData.IsHarvest and IsFree
/// test None where the database sets Normal.
/// </summary>
public enum eBuildingState
{
    None = 0,
    Normal = None,
    Construction = 1,
    Levelup = 2,
    Destroy = 3,
}
