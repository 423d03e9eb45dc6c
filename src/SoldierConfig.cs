/*
 * Serializable config row for a soldier: type, level, upgrade target, combat stats, training
 * building, cost and time, and int references for name, description, icon, art and audio; the
 * constructor sets its table name.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SoldierConfig : Config
{
    public int id;
    public int soldierType;
    public int upgradeTo;
    public int sort;
    public int level;
    public float hp;
    public float atk;
    public float speed;
    public float weight;
    public float mobility;
    public float fightValue;
    public int building;
    public int skill;
    public Dictionary<string, List<int>> trainExpend;
    public int trainTime;
    public int name;
    public int description;
    public int icon;
    public int arts;
    public int audio;
    public SoldierConfig()
    {
        tableName = "SoldierConfig";
    }
}
