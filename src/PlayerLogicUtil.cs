using UnityEngine;
using System;

public enum ReconType
{
    MainBase = 1,
    ResourceMineType = 2
}

public enum TechnologyState
{
    /// <summary>
    /// The order is not a progression: LockByArsenal comes after Max, so do not compare states with
    /// &lt; or &gt;.
    /// </summary>
    LockByTraining,//No Barracks
    LockByLaboratory,//No laboratory
    Normal,
    Max,
    LockByArsenal,
}

/// <summary>
/// 资源侦查塔类型 【Resource reconnaissance tower type 】
/// </summary>

public enum ResourceReconTowerLevel
{
    /// <summary>
    /// Values are level numbers (6, 8, 10), not sequential indices.
    /// </summary>
    SoldierAmountLevel = 6,//Soldier amount
    SoldierLevelAndTypeLevel = 8 ,// Soldier Level and Type
    SoldierSingleNumLevel = 10//Soldier single num
}
