/// <summary>
/// ItemConfig.quality; the values are those of the table.
/// </summary>
public enum eQuality
{
}
