/// <summary>
/// Values count up from None = 0, so inserting a member renumbers every later command.
/// </summary>
public enum BuildRequestCommand
{
    None,
    Build,//免费建造
    BuildImmediate,//立即建造
    LevelUp,//免费升级
    LevelUpImmediate,//立即升级
    Destroy,
    BuildSpeed,//加速建造
    LevelUpSpeed,//加速升级
    BuildItem,//道具建造
    LevelUpItem,//道具升级
    DestroySpeed,
    DestroyItem,
    CancleBuild,//取消建造
    CancleLevelUp,//取消升级
    CancleDestroy//取消拆除
}
