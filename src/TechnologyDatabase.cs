/*
 * Tracks the single laboratory upgrade in progress, as an army type and an end time, and whether
 * any army upgrade can be unlocked, signalled through BuildingDatabase.isLaboratoryPao.
 * UpdateTechnology either installs a BuildTimeData with a completion callback on the building
 * database or finishes at once. SuccessUpgradeTech and CancelTechnology both clear that timer and
 * the alliance help request tied to it. CheckUnlockTech reads building levels and army configs, so
 * those databases must be filled first.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

public class TechnologyDatabase
{
    /// <summary>
    /// End time of the running upgrade, in the same units as DatabaseManager.SysTime; 0 when
    /// nothing is running.
    /// </summary>
    public int endTimer = 0;

    //当前科技升级类型
    public int curUpgradeType = 0;
    /// <summary>
    /// Highest Training and Laboratory levels, refreshed by CheckUnlockTech and used by
    /// GetUnlockLimit as defaults.
    /// </summary>
    int trainingLevel = 0;
    int laboratoryLevel = 0;
    private Dictionary<eArmyType, ArmyConfig> CurrentArmyCfg = new Dictionary<eArmyType, ArmyConfig>();
    private List<ArmyConfig> armyConfigList = new List<ArmyConfig>();
    private Dictionary<int, ArmyConfig> armyConfig = new Dictionary<int, ArmyConfig>();
    ArmyConfig nextArmyConfig = null;

    public TechnologyDatabase()
    {
    }

    /// <summary>
    /// 检查科技解锁
    /// </summary>
	public void CheckUnlockTech()
    {
        // Both levels and the flag are reset first, so the flag ends false when no current army
        // config has a reachable upgrade and true as soon as one does.
        trainingLevel = 0;
        laboratoryLevel = 0;
        BuildingData trainBuild = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Training);
        BuildingData labBuild = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Laboratory);
        if (trainBuild != null)
        {
            trainingLevel = trainBuild.Level;
        }
        if (labBuild != null)
        {
            laboratoryLevel = labBuild.Level;
        }
        CurrentArmyCfg = DatabaseManager.ArmyDatabase.CurrentArmyCfg;

        armyConfigList = new List<ArmyConfig>(CurrentArmyCfg.Values);
        armyConfig = DatabaseManager.ArmyDatabase.ArmyConfigs;
        DatabaseManager.BuildingDatabase.isLaboratoryPao = false;
        for (int i = 0; i < armyConfigList.Count; i++)
        {
            if (armyConfigList[i].upgradeTo != 0)
            {
                nextArmyConfig = armyConfig[armyConfigList[i].upgradeTo];
                int unlockTrain = nextArmyConfig.unLockLimit;
                int unlockLab = nextArmyConfig.upgradeLimit;
                // A zero requirement means no requirement: GetUnlockLimit swaps it for the current
                // level, so that side of the test always passes.
                GetUnlockLimit(ref unlockTrain, ref unlockLab);
                if (trainingLevel >= unlockTrain && laboratoryLevel >= unlockLab)
                {
                    DatabaseManager.BuildingDatabase.isLaboratoryPao = true;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Example: with trainLevel 0, labLevel 4, trainingLevel 5 and laboratoryLevel 3, trainLevel
    /// becomes 5 and labLevel stays 4.
    /// </summary>
    public void GetUnlockLimit(ref int trainLevel, ref int labLevel)
    {
        if (trainLevel == 0)
        {
            trainLevel = trainingLevel;
        }
        if (labLevel == 0)
        {
            labLevel = laboratoryLevel;
        }
    }

    /// <summary>
    /// operType 2 starts a timed upgrade and any other value completes it immediately. Example:
    /// SysTime 1000 and duration 300 give endTime 1300, and the stored callback runs
    /// SuccessUpgradeTech for this armyID.
    /// </summary>
    public void UpdateTechnology(int armyID, int operType, int duration)
    {
        if (operType == 2)
        {
            ArmyConfig armyconfig = DatabaseManager.ArmyDatabase.ArmyConfigs[armyID];
            DatabaseManager.TechnologyDatabase.curUpgradeType = armyconfig.armyType;
            BuildTimeData buildData = new BuildTimeData();
            buildData.icon = ConfigManager.Instance.GetConfig<ArtsConfig>(armyconfig.icon).pathWithName;
            buildData.startTime = DatabaseManager.SysTime;
            buildData.endTime = buildData.startTime + duration;
            endTimer = buildData.endTime;
            buildData.callBack = delegate {
                SuccessUpgradeTech(armyID);
            };
            DatabaseManager.BuildingDatabase.laboratoryTime = buildData;
        }
        else
        {
            SuccessUpgradeTech(armyID);
        }
    }

    /// <summary>
    /// Clears the timer and the help request, writes the upgraded config in as the current one for
    /// its army type, and broadcasts FORGINGCOMPLETE with it.
    /// </summary>
    void SuccessUpgradeTech(int armyID)
    {
        CheckUnlockTech();
        endTimer = 0;
        DatabaseManager.TechnologyDatabase.endTimer = 0;
        DatabaseManager.BuildingDatabase.laboratoryTime = null;
        // Must run before curUpgradeType is zeroed, since it uses that value to find the help
        // request.
        DatabaseManager.AllianceDatabase.RemoveHelp(2, curUpgradeType);
        curUpgradeType = 0;
        ArmyConfig config = DatabaseManager.ArmyDatabase.ArmyConfigs[armyID];
        Dictionary<eArmyType, ArmyConfig> currentArmyCfg = DatabaseManager.ArmyDatabase.CurrentArmyCfg;
        currentArmyCfg[(eArmyType)config.armyType] = config; 
        Message.instance.Send((int)Msg.FORGINGCOMPLETE, config);
    }

    /// <summary>
    /// 加速科技
    /// </summary>
    /// <param name="armyID"></param>
	public void AccelerateTechnology(int armyID, int operType, int duration)
    {
        // Time still left (an item's speed-up) moves the laboratory's end; none finishes it.
        if (duration > 0 && DatabaseManager.BuildingDatabase.laboratoryTime != null)
        {
            // Example: SysTime 1000 and duration 60 move both this end time and the laboratory
            // timer to 1060, keeping the cost and free checks in line with it.
            endTimer = DatabaseManager.SysTime + duration;
            DatabaseManager.BuildingDatabase.laboratoryTime.endTime = endTimer;
            return;
        }
        SuccessUpgradeTech(armyID);
    }


    /// <summary>
    /// 取消科技
    /// </summary>
    public void CancelTechnology()
    {
        // Same cleanup as a finished upgrade, but the army config is not changed and no completion
        // message is sent.
        endTimer = 0;
        DatabaseManager.BuildingDatabase.laboratoryTime = null;
        DatabaseManager.AllianceDatabase.RemoveHelp(2, curUpgradeType);
        curUpgradeType = 0;
    }

    /// <summary>
    /// 根据时间加速需要的钻石
    /// </summary>
    /// <returns></returns>
    public int SpeedUpCostDiamond()
    {
        // The cost is based on the time left, endTimer minus SysTime.
        return MathUtil.QuickTimeToDiamond(endTimer - DatabaseManager.SysTime, endTimer - DatabaseManager.SysTime);
    }

    /// <summary>
    /// Free only while an upgrade is running and its remaining time is within the player's
    /// freeTime. Example: endTimer 1300, SysTime 1250 and freeTime 60 leave 50 ≤ 60, which returns
    /// true.
    /// </summary>
    public bool IsFree()
    {
        if (curUpgradeType > 0 && endTimer > 0 && (endTimer - DatabaseManager.SysTime) <= DatabaseManager.PlayerDatabase.freeTime)
        {
            return true;
        }
        return false;
    }
}
