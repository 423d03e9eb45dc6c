/*
 * Holds the state of one building area. The constructor records the area ID, loads the building
 * through SetBuilding and reads the area's grid. SetBuilding fills name, description, prefab path
 * and type from the building config, or clears them when the ID is not positive. ResCurrent
 * accrues stock from the last set value at an hourly rate from the config, and IsHarvest and
 * IsFree are derived from that stock, State and the remaining time.
 */
using UnityEngine;

public class BuildingData : Inventory
{
    public int buildingID; 
    public BuildingConfig config;
    public eBuildingType Type;
    public eBuildingGrid Grid;
    public eBuildingState State;
    public int lastTime;
    private int resCurrent;
    private int resTime;
    public int resLastTime;
    public int resLimit;
    public string Prefab;

  
    /// <summary>
    ///  初始化建筑请确认区域是否为空闲
    /// </summary>
    /// <param name="areaID">区域ID</param>
    /// <param name="buildingID">建筑ID</param>
    public BuildingData(int areaID, int buildingID)
    {
        ID = areaID;
        SetBuilding(buildingID);
        Grid = DatabaseManager.BuildingDatabase.GetGridConfig(areaID);
    }
    /// <summary>
    /// 建筑等级
    /// </summary>
    public int Level
    {
        // An empty area has no config and reports level 0.
        get { return config == null ? 0 : config.level; }
    }
    public bool IsMove
    {
        // The buildingID check runs first, so config is never read for an empty area, where it is
        // null.
        get { return buildingID > 0 && config.isRemove != 0; }
    }

    public void SetBuilding(int buildingID)
    {
        this.buildingID = buildingID;
        if (buildingID > 0)
        {
            config = DatabaseManager.BuildingDatabase.GetBuildingConfig(buildingID);
            Name = LanguageManager.Instance.GetLanguage(config.name.ToString());
            Description = LanguageManager.Instance.GetLanguage(config.description.ToString());
            Prefab = ConfigManager.Instance.GetConfig<ArtsConfig>(config.res).pathWithName;

            Type = (eBuildingType)config.buildingType;
        }
        else
        {
            config = null;
            Name = string.Empty;
            Description = string.Empty;
            Prefab = string.Empty;
        }
    }
    /// <summary>
    /// 当前资源量
    /// </summary> 
    public int ResCurrent
    {
        // Returns the stored value plus elapsed SysTime divided by 3600, times
        // config.parameter[0], truncated. Example: set to 100, then 1800 later with parameter[0]
        // of 200 gives 100 + 0.5 × 200 = 200. It reads config, so it needs a building.
        get { return resCurrent + (int)((DatabaseManager.SysTime - resTime) / 3600f * config.parameter[0]); }
        // Setting the value restarts the accrual clock at the current time.
        set { resTime = DatabaseManager.SysTime; resCurrent = value; }
    }
    /// <summary>
    /// 建筑只是收获资源类建筑有效
    /// </summary>
    public bool IsHarvest
    {
        get
        {
            if (State == eBuildingState.None)
            {//矿场木工厂
                if (Type == eBuildingType.GoldOre || Type == eBuildingType.IronOre
                    || Type == eBuildingType.Quarry || Type == eBuildingType.Sawmill)
                {
                    // True once accrued stock reaches 1.5% of resLimit; a limit of 10000 needs
                    // 150.
                    return ((float)ResCurrent / (float)resLimit) >= 0.015f;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// 建筑空闲状态
    /// </summary>
    public bool IsFree
    {
        get
        {
            // True for any non-None state whose remaining time, lastTime minus now, is within the
            // player's free-time allowance.
            return State != eBuildingState.None
                && (lastTime - DatabaseManager.SysTime) <= DatabaseManager.PlayerDatabase.freeTime;
        }
    }
}
