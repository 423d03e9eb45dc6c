/// <summary>
/// ItemConfig.type; the values are those of the table.
/// </summary>
public enum eItemType
{
}
