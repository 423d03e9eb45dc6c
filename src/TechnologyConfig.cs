using System;
using System.Collections.Generic;

/// <summary>
/// One research level; upgrade points to the row for the next level.
/// </summary>
[Serializable]
public class TechnologyConfig : Config
{
    public int id;
    public int type;
    public int sort;
    public int effectTime;
    public int level;
    public int upgrade;
    /// <summary>
    /// Both maps are keyed by string like the other config tables.
    /// </summary>
    public Dictionary<string, List<int>> learningLimit;
    public Dictionary<string, List<int>> learningExpend;
    public int time;
    public int exp;
    public int parameter;
    public int name;
    public int description;
    public int icon;
    public TechnologyConfig()
    {
        tableName = "TechnologyConfig";
    }
}
