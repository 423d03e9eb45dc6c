/// <summary>
/// Values are tower levels rising by two, except TowerInfoLevel at 15; none is 0.
/// </summary>
public enum CastleReconTowerLevel
{
    ResouceLevel = 2, //资源情报等级
    DefenceLevel = 4, //防守信息等级
    SoldierAmountLevel = 6, //部队数量情报等级
    SoldierLevelAndTypeLevel = 8, //部队类型和等级情报等级
    SoldierSingleNumLevel = 10, //部队却分具体数字参数情报等级
    DefenceWeaponInfoLevel = 12, //防守设施信息等级
    ReinforceInfoLevel = 14, //增援信息等级
    TowerInfoLevel = 15, //箭塔
}
