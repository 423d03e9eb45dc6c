using System;
using System.Collections.Generic;

/// <summary>
/// One troop type at one level; upgradeTo names the next level's id (0 at the top level).
/// name and description are language ids, icon, res and res2 ArtsConfig ids.
/// </summary>
[Serializable]
public class ArmyConfig : Config
{
    public int id;              //编号
    public int armyType;        //兵种（eArmyType）
    public int type;            //兵种分类（eArmySort）
    public int level;           //等级
    public int upgradeTo;       //升级后编号
    public int unLockLimit;     //解锁所需训练场等级
    public int upgradeLimit;    //升级所需研究所等级
    public int hp;              //生命
    public int atk;             //攻击
    public int speed;           //速度
    public int weight;          //负重
    public int mobility;        //机动
    public int trainTime;       //训练时间（秒）
    public Dictionary<string, List<int>> trainCost;     //训练消耗 [类型,编号,数量]
    public int upgradeTime;     //升级时间（秒）
    public Dictionary<string, List<int>> upgradeCost;   //升级消耗 [类型,编号,数量]
    public int exp;             //升级经验
    public int name;            //名称（文本）
    public int description;     //描述（文本）
    public int icon;            //图标
    public int res;             //大图
    public int res2;            //小图

    public ArmyConfig()
    {
        tableName = "ArmyConfig";
    }
}
