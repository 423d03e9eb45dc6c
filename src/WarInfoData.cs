/*
 * Holds one war report. WarInfoData is created with an id, type and duration, then filled by
 * SetWarInfoNames and whichever Init methods fit the report's kind. Every value is exposed through
 * read-only properties except DurationTimer and WarInfoName. PlayerInfo is a read-only record of
 * one participant's alliance, name, fight value, castle position and army data, and it makes up
 * the attacker and defender lists.
 */
using System.Collections.Generic;

public class PlayerInfo
{
    private string allianceName = null;
    private string nikeName;
    private int fightValue;
    private UnityEngine.Vector2 castlePos;
    /// <summary>
    /// These start empty, but the constructor replaces them with the caller's objects, so null
    /// arguments leave them null.
    /// </summary>
    private List<int> armyStatus = new List<int>();
    private Dictionary<int, List<int>> armyList = new Dictionary<int, List<int>>();

    public PlayerInfo(string allianceName, string nikeName, int fightValue, UnityEngine.Vector2 castlePos, List<int> armyStatus, Dictionary<int, List<int>> armyList)
    {
        this.allianceName = allianceName;
        this.nikeName = nikeName;
        this.fightValue = fightValue;
        this.castlePos = castlePos;
        // Stored by reference, not copied, so later changes to the caller's list or dictionary
        // show through the properties.
        this.armyStatus = armyStatus;
        this.armyList = armyList;
    }

    public string AllianceName
    {
        get { return allianceName; }
    }

    public string NikeName
    {
        get { return nikeName; }
    }

    public int FightValue
    {
        get { return fightValue; }
    }

    public UnityEngine.Vector2 CastlePos
    {
        get { return castlePos; }
    }

    public List<int> ArmyStatus
    {
        get { return armyStatus; }
    }

    public Dictionary<int, List<int>> ArmyList
    {
        get { return armyList; }
    }
}

public class WarInfoData
{
    private string id;
    private WarInfoType type;
    private int durationTimer;
    private string warInfoListName; 
    private string warInfoName;
    private bool isAttacker;
    private bool isWinner;
    private bool isResistReward;                            //是否反击成功赠与免费红宝石

    //PVPCommon
    private int resistDamond;
    private int rewardRate;

    //PVPPlayer
    private int resourceMineLevel;
    private eProperty propertyType;


    //PVPResource
    private int resourceCollectionNum = 0;
    private int armyDispatchNum = 0;

    /// <summary>
    /// These stay empty unless InitPVPCommon replaces them, so a report that never calls it returns
    /// empty lists rather than null.
    /// </summary>
    private List<PlayerInfo> attackerList = new List<PlayerInfo>();
    private List<PlayerInfo> defenderList = new List<PlayerInfo>();

    /// <summary>
    /// Stays empty unless InitPVPPlayerCombat replaces it.
    /// </summary>
    private Dictionary<eProperty, int> resourceAdd = new Dictionary<eProperty, int>();

    public WarInfoData(string id, WarInfoType type, int durationTimer)
    {
        this.id = id;
        this.type = type;
        this.durationTimer = durationTimer;
        // Starts false, and only InitPVPCommon can change it.
        this.isResistReward = false;
    }

    public void SetWarInfoNames(string warInfoListName, string warInfoName)
    {
        this.warInfoListName = warInfoListName;
        this.warInfoName = warInfoName;
    }

    /// <summary>
    /// Sets the fields shared by PVP reports; the attacker and defender lists are taken by
    /// reference.
    /// </summary>
    public void InitPVPCommon(bool isAttacker, bool isWinner, bool isResistReward, int resistDamond, List<PlayerInfo> attackerList, List<PlayerInfo> defenderList)
    {
        this.isAttacker = isAttacker;
        this.isWinner = isWinner;
        this.isResistReward = isResistReward;
        this.resistDamond = resistDamond;
        this.attackerList = attackerList;
        this.defenderList = defenderList;
    }

    public void InitPVPPlayerCombat(Dictionary<eProperty, int> resourceAdd, int rewardRate)
    {
        this.resourceAdd = resourceAdd;
        this.rewardRate = rewardRate;
    }

    /// <summary>
    /// Writes the same propertyType and resourceMineLevel fields as InitResourceCollection, so
    /// whichever runs last wins.
    /// </summary>
    public void InitPVPResourceCombat(eProperty propertyType, int resourceMineLevel)
    {
        this.propertyType = propertyType;
        this.resourceMineLevel = resourceMineLevel;
    }

    /// <summary>
    /// The two counts stay 0 if this is never called.
    /// </summary>
    public void InitResourceCollection(int resourceMineLevel, eProperty propertyType, int resourceCollectionNum, int armyDispatchNum)
    {
        this.resourceMineLevel = resourceMineLevel;
        this.propertyType = propertyType;
        this.resourceCollectionNum = resourceCollectionNum;
        this.armyDispatchNum = armyDispatchNum;
    }

    public string Id
    {
        get { return id; }
    }

    public bool IsAttacker
    {
        get { return isAttacker; }
    }

    public WarInfoType Type
    {
        get { return type; }
    }

    /// <summary>
    /// Has a setter, so the duration can be updated after construction.
    /// </summary>
    public int DurationTimer
    {
        get { return durationTimer; }
        set { durationTimer = value; }
    }

    public bool IsWinner
    {
        get { return isWinner; }
    }

    public bool IsResistReward
    {
        get { return isResistReward; }
    }

    public string WarInfoName
    {
        get { return warInfoName; }
        set { warInfoName = value; }
    }

    public int ResistDamond
    {
        get { return resistDamond; }
    }

    public int ResourceCollectionNum
    {
        get { return resourceCollectionNum; }
    }

    public int ArmyDispatchNum
    {
        get { return armyDispatchNum; }
    }

    public int ResourceMineLevel
    {
        get { return resourceMineLevel; }
    }

    public eProperty PropertyType
    {
        get { return propertyType; }
    }

    public string WarInfoListName
    {
        get { return warInfoListName; }
    }

    public Dictionary<eProperty, int> ResourceAdd
    {
        get { return resourceAdd; }
    }

    public int RewardRate
    {
        get { return rewardRate; }
    }

    public List<PlayerInfo> AttackerList
    {
        get { return attackerList; }
    }

    public List<PlayerInfo> DefenderList
    {
        get { return defenderList; }
    }
}
