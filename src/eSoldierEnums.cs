/// <summary>
/// A soldier's kind, troop sort and state, as SoldierData holds them; the values are the config's numbers.
/// </summary>
public enum eSoldierType
{
}

public enum eSoldierSort
{
}

public enum eSoldierState
{
}
