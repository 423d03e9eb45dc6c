/*
 * Holds runtime data for a soldier. Its fields mirror SoldierConfig columns, and it adds count,
 * power and healing timing; CompareTo orders soldiers by level and then by soldier type.
 * SoldierTypeData copies a SoldierTypeConfig's restriction list, wall value and display references
 * into its own fields.
 */
using System;
using System.Collections.Generic;
[Serializable]
public class SoldierData : Inventory, IComparable<SoldierData>
{
    public string tableId;
    public eSoldierType soldierType;        //兵种
    public eSoldierSort sort;               //部队类型 步  骑兵 弓兵
    public int level;                       //等级
    public int NextLevelID;                 //升级后的级别
    public float hp;                        //生命
    public float atk;                       //攻击力
    public float speed;                     //速度
    public float weight;                    //负重
    public float mobility;                  //机动力
    public float fightValue;                //战斗力
    public int building;                    //训练建筑
    public int skill;                       //技能
    public Dictionary<string, List<int>> trainExpend;//训练消耗
    public int trainTime;                   //训练时间
    public int name;                        //名字
    public int description;                 //描述
    public int icon;                        //图标
    public int arts;                        //模型
    public int audio;                       //音效
    public eSoldierState state;
    public string SoldierName;

    public SoldierData() { }
    /// <summary>
    ///  数量
    /// </summary>
    public int num { get; set; }
    /// <summary>
    /// 战斗力
    /// </summary>
    public int power { get; set; }

    public int cureTime { get; set; }

    /// <summary>
    /// 治疗时间节点
    /// </summary>
    public int lastTime { get; set; }

    public int CompareTo(SoldierData other)
    {
        if (other == null)
        {
            // A null other sorts first.
            return 1;
        }
        // Equal levels fall back to soldierType's underlying enum value; otherwise levels sort in
        // ascending order, level 1 before level 2.
        if(level==other.level)
        {
            return soldierType.CompareTo(other.soldierType);
        }
        return level.CompareTo(other.level);

    }
}

/// <summary>
/// 兵种相克数据 
/// </summary>
public class SoldierTypeData
{
    public int id;                                      //ID
    public List<int> restriction;                       //克制
    public List<int> restricted;                        //被克制
    public Dictionary<string, float> damage;            //伤害
    public float wallrestriction;                       //攻打城墙克制
    public int name;                                    //名字
    public int description;                             //描述
    public int icon;                                    //图标
    public int arts;                                    //模型
    public int audio;                                   //音效

    /// <summary>
    /// restriction is the same list object as the config's, so a change made through either one
    /// shows in both.
    /// </summary>
    public SoldierTypeData(SoldierTypeConfig config)
    {
        id = config.id;                                 
        restriction = config.restriction;               
        wallrestriction = config.Wallrestriction;       
        name = config.name;                             
        description = config.description;               
        icon = config.icon;                             
        arts = config.arts;                             
        audio = config.audio;                           
    }
}
