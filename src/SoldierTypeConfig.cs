/*
 * Serializable config row for a soldier type: restriction lists, damage by key, a wall restriction
 * value and display references, with its table name set in the constructor.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SoldierTypeConfig : Config
{
    public int id;
    public List<int> restriction;
    public List<int> restricted;
    public Dictionary<string, float> damage;
    public float Wallrestriction;
    public int name;
    public int description;
    public int icon;
    public int arts;
    public int audio;
    public SoldierTypeConfig()
    {
        tableName = "SoldierTypeConfig";
    }

}
