/// <summary>
/// ArmyConfig.type, the class of a troop; the values are those of the table.
/// </summary>
public enum eArmySort
{
}
