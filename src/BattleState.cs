/// <summary>
/// Stored as a byte with implicit values 0 to 3, so reordering changes stored values.
/// </summary>
public enum BattleState : byte
{
    /// <summary>
    /// 无
    /// </summary>
    None,
    /// <summary>
    /// 战斗阶段
    /// </summary>
    Battle,
    /// <summary>
    /// 返回阶段
    /// </summary>
    Back,
    /// <summary>
    /// 回收战利品
    /// </summary>
    Collect,

}
