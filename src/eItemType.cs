/// <summary>
/// ItemConfig.type; the values are those of the table.
/// </summary>
public enum eItemType
{
    SpeedUp = 1,//加速
}
