/*
 * Holds one army entry: RestData takes a type, count and state, looks up that type's ArmyConfig
 * through the config property, and fills the inherited ID, Name and Description plus the sort,
 * icon and resource paths from it. SortByType is a comparison for ordering lists of entries by
 * type.
 */
using UnityEngine;

public class ArmyData:Inventory
{
    public eArmyType ArmyType;
    public eArmyState State;
    public eArmySort Sort;
    public string Icon;
    public string Res;
    public string Res2;

    public int trainEndTime;
    public int trainAllTime;
    public int Number;
    public int Last_Times;

    public ArmyData() { }

    /// <summary>
    /// 获取部队配置信息
    /// </summary>
    public ArmyConfig config
    {
        // Looked up on every read, keyed by ArmyType, so it always follows whatever ArmyType holds
        // at that moment.
        get { return DatabaseManager.ArmyDatabase.CurrentArmyCfg[ArmyType]; }
    }

    /// <summary>
    /// 初始化部队数据
    /// </summary>
    /// <param name="armyType">部队类型</param>
    /// <param name="number">部队数量</param>
    /// <param name="state">部队状态</param>
    public void RestData(eArmyType armyType, int number, eArmyState state = eArmyState.Idle)
    {
        // ArmyType has to be assigned before config is read below, because config is keyed by it.
        ArmyType = armyType;
        Number = number;
        State = state;
        ArmyConfig armycfg = config;
        ID = config.id;
        Name = LanguageManager.Instance.GetLanguage(armycfg.name.ToString());
        Description = LanguageManager.Instance.GetLanguage(armycfg.description.ToString());
        Sort = (eArmySort)armycfg.type;
        Icon = ConfigManager.Instance.GetConfig<ArtsConfig>(armycfg.icon).pathWithName;
        Res = ConfigManager.Instance.GetConfig<ArtsConfig>(armycfg.res).pathWithName;
        Res2 = ConfigManager.Instance.GetConfig<ArtsConfig>(armycfg.res2).pathWithName;
    }

    /// <summary>
    /// 兵种按类型排序
    /// </summary>
    /// <param name="army1"></param>
    /// <param name="army2"></param>
    /// <returns></returns>
    public static int SortByType(ArmyData army1, ArmyData army2)
    {
        // Nulls sort before non-null entries, and two nulls compare equal.
        if (army1 == null && army2 == null)
        {
            return 0;
        }
        if (army1 != null && army2 == null)
        {
            return 1;
        }
        if (army1 == null && army2 != null)
        {
            return -1;
        }
        return army1.ArmyType.CompareTo(army2.ArmyType);
    }
}
