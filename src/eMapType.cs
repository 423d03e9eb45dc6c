/// <summary>
/// What stands on a world-map tile. 0 is left for a tile with nothing on it.
/// </summary>
public enum eMapType
{
    User = 1,
    Resource = 2,
}
