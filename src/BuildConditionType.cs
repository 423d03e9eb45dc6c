/// <summary>
/// Values start at 1 and are set explicitly, so zero matches no member.
/// </summary>
public enum BuildConditionType
{
    //  欲建造科技类型
    BuildQueue = 1,
    //科技前置条件
    PreviaBuild = 2,
    //物品要求
    PropertyAndItem = 3,
}
