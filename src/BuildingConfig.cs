using System;
using System.Collections.Generic;

/// <summary>
/// One building type at one level; the ids of one type run on by level and upgradeTo names the next
/// one (0 at the top level). name, des, description, info and upgradeInfo are language ids, res and
/// icon ArtsConfig ids.
/// </summary>
[Serializable]
public class BuildingConfig : Config
{
    public int id;              //编号
    public int buildingType;    //建筑类型（eBuildingType）
    public int level;           //等级
    public int upgradeTo;       //升级后编号
    public int land;            //地块类型（eBuildingGrid）
    public int isRemove;        //可否拆除移动
    public int time;            //建造时间（秒）
    public Dictionary<string, List<int>> buildingExpend;    //消耗 [类型(1属性),编号,数量]
    public Dictionary<string, int> condition;               //条件 建筑类型:等级
    public int output;          //产出属性
    public List<float> parameter;   //参数
    public int upgradeView;     //升级界面样式（1或3）
    public List<int> info;      //参数说明（文本）
    public List<int> upgradeInfo;   //升级说明（文本）
    public int name;            //名称（文本）
    public int des;             //简介（文本）
    public int description;     //描述（文本）
    public int res;             //模型
    public int icon;            //图标

    public BuildingConfig()
    {
        tableName = "BuildingConfig";
    }
}
