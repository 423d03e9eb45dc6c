/*
 * Holds one lazily created instance of each game database behind static properties, plus a game
 * clock. Reading a property creates its database on first access and returns that same object
 * afterwards, so every caller shares one store per kind. SysTime is written from an outside value
 * and then advances with Unity's real-time clock, so callers can read a current time without
 * writing it again. Clear resets some of the databases in place rather than dropping them, so
 * references held elsewhere stay valid.
 */
using UnityEngine;

/// <summary>Database管理类</summary>
public sealed class DatabaseManager
{
    /// <summary>
    /// The value last written to SysTime; reads add the seconds elapsed since then.
    /// </summary>
    private static int sysTime;
    /// <summary>
    /// Time.realtimeSinceStartup captured when SysTime was written; it is the base for the
    /// elapsed-time term.
    /// </summary>
    private static float localTime;

    /// <summary>
    /// Each backing field stays null until its property below is first read.
    /// </summary>
    private static PlayerDatabase playerDatabase;
    private static BuildingDatabase buildingDatabase;
    private static TechnologyDatabase technologyDatabase;
    private static ItemDatabase itemDatabase;
    private static FriendDatabase friendDatabase;
    private static MapDatabase mapDatabase;
    private static ArmyDatabase armyDatabase;
    private static GuardDatabase guardDatabase;
    private static ChatDatabase chatDatabase;
    private static AllianceDatabase allianceDatabase;
    private static TaskDataBase taskDataBase;
    private static TextTipsDatabase textTipDataBase;
    private static BattleDatabase battleDatabase;
    private static WarInfoDatabase warInfoDatabase;
    private static MilitaryDatabase militaryDatabase;
    private static TrackPointDatabase trackPointDatabase;
    private static RankboardDatabase rankboardDatabase;

    /// 系统时间
    public static int SysTime
    {
        // Elapsed real time is truncated to whole seconds before adding. Example: SysTime set to
        // 1000 when realtimeSinceStartup was 50.3; at 52.9 this returns 1000 + (int)2.6 = 1002.
        get { return sysTime + (int)(Time.realtimeSinceStartup - localTime); }
        set
        {
            // Setting both values together restarts the elapsed-time count from this moment.
            sysTime = value;
            localTime = Time.realtimeSinceStartup;
        }
    }

    /// 系统时间毫秒
    public static float SysTimeMS
    {
        // Same sum as SysTime without truncation; with the example above it returns 1002.6, a
        // value in seconds with a fractional part.
        get { return sysTime + Time.realtimeSinceStartup - localTime; }
    }

    ///System restart Data clear
    public static void Clear()
    {
        // Calls Clear on the existing objects rather than replacing them. The building, map, task,
        // track-point and army databases are dereferenced directly, so they must already have been
        // created through their properties, while the battle database is checked for null. All
        // other databases keep their contents.
        buildingDatabase.Clear();
        mapDatabase.Clear();
        taskDataBase.Clear();
        trackPointDatabase.Clear();
        armyDatabase.Clear();
        if (battleDatabase != null)
        {
            battleDatabase.Clear();
        }
    }

    /// 玩家数据
    public static PlayerDatabase PlayerDatabase
    {
        get
        {
            // Every property uses this lazy pattern: the instance is created on first read and
            // kept for the rest of the process, and Clear never nulls it.
            if (playerDatabase == null)
            {
                playerDatabase = new PlayerDatabase();
            }
            return playerDatabase;
        }
    }

    /// 建筑数据(内城/npc城市)
    public static BuildingDatabase BuildingDatabase
    {
        get
        {
            if (buildingDatabase == null)
            {
                buildingDatabase = new BuildingDatabase();
            }
            return buildingDatabase;
        }
    }

    /// 科技数据
    public static TechnologyDatabase TechnologyDatabase
    {
        get
        {
            if (technologyDatabase == null)
            {
                technologyDatabase = new TechnologyDatabase();
            }
            return technologyDatabase;
        }
    }

    /// 物品数据
    public static ItemDatabase ItemDatabase
    {
        get
        {
            if (itemDatabase == null)
            {
                itemDatabase = new ItemDatabase();
            }
            return itemDatabase;
        }
    }

    /// 好友列表数据
    public static FriendDatabase FriendDatabase
    {
        get
        {
            if (friendDatabase == null)
            {
                friendDatabase = new FriendDatabase();
            }
            return friendDatabase;
        }
    }

    /// 地图数据
    public static MapDatabase MapDatabase
    {
        get
        {
            if (mapDatabase == null)
            {
                mapDatabase = new MapDatabase();
            }
            return mapDatabase;
        }
    }

    /// 军队数据
    public static ArmyDatabase ArmyDatabase
    {
        get
        {
            if (armyDatabase == null)
            {
                armyDatabase = new ArmyDatabase();
            }
            return armyDatabase;
        }
    }

    public static GuardDatabase GuardDatabase
    {
        get
        {
            if (guardDatabase == null)
            {
                guardDatabase = new GuardDatabase();
            }
            return guardDatabase;
        }
    }

    public static ChatDatabase ChatDatabase
    {
        get
        {
            if (chatDatabase == null)
            {
                chatDatabase = new ChatDatabase();
            }
            return chatDatabase;
        }
    }

    public static AllianceDatabase AllianceDatabase
    {
        // Null-coalescing form of the same lazy creation: assigns a new instance only when the
        // field is null and returns the field either way.
        get { return allianceDatabase ?? (allianceDatabase = new AllianceDatabase()); }
    }

    public static TaskDataBase TaskDataBase
    {
        get
        {
            if (taskDataBase == null)
            {
                taskDataBase = new TaskDataBase();
            }
            return taskDataBase;
        }
    }

    public static TextTipsDatabase TextTipDataBase
    {
        get 
        {
            if (textTipDataBase == null)
            {
                textTipDataBase = new TextTipsDatabase();
            }
            return textTipDataBase;
        }
    }

    public static BattleDatabase BattleDatabase
    {
        get
        {
            if (battleDatabase == null)
            {
                battleDatabase = new BattleDatabase();
            }
            return battleDatabase;
        }
    }

    public static WarInfoDatabase WarInfoDatabase
    {
        get
        {
            if (warInfoDatabase == null)
            {
                warInfoDatabase = new WarInfoDatabase();
            }
            return warInfoDatabase;
        }
    }

    public static MilitaryDatabase MilitaryDatabase
    {
        get
        {
            if (militaryDatabase == null)
            {
                militaryDatabase = new MilitaryDatabase();
            }
            return militaryDatabase;
        }
    }

    public static TrackPointDatabase TrackPointDatabase
    {
        get
        {
            if (trackPointDatabase == null)
            {
                trackPointDatabase = new TrackPointDatabase();
            }
            return trackPointDatabase;
        }
    }

    public static RankboardDatabase RankboardDatabase
    {
        get { return rankboardDatabase ?? (rankboardDatabase = new RankboardDatabase()); }
    }
}
