/*
 * Holds the local player's profile and a per-type table of numeric properties. GetPropertyValue
 * reads a value and treats an absent type as 0. SetPropertyValue adds, subtracts or overwrites a
 * value, creating the entry on first use.
 */
using System.Collections.Generic;
using Dragon;

public class Player
{
    public string openid;
    public long uid;
    public string nickName;
    public int level;
    public int exp;
    public int icon;
    public int mflag;//名字颜色
    public string language;
    public int posX;
    public int posY;
    public string allianceId;
    public string allianceName;
    public int allianceFlag;
    /// <summary>
    /// Keyed by property type; SetPropertyValue creates entries when they are first needed.
    /// </summary>
    private Dictionary<eProperty, Property> propertyDic;

    public Player()
    {
        propertyDic = new Dictionary<eProperty, Property>();
		
    }
    /// <summary>
    /// Get Property By Type
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int GetPropertyValue(eProperty type)
    {
        Property value;
        if (propertyDic.TryGetValue(type, out value))
        {
            return value.value;
        }
        return 0;
    }
	/// <summary>
	/// 属性变化  state=1增加   =-1 减少  =0更新内容
	/// </summary>
	/// <param name="type">类型.</param>
	/// <param name="value">变化值.</param>
	/// <param name="state">状态.</param>
    public void SetPropertyValue(eProperty type, int value, int state)
    {
        Property p;
        // A missing entry starts at 0, so a first decrease of 5 leaves -5.
        if (!propertyDic.TryGetValue(type, out p))
        {
            p = new Property();
            p.type = type;
            p.value = 0;
            propertyDic.Add(type, p);
        }
        if (state == 1)
        {
            p.value += value;
        }
        else if (state == -1)
        {
            p.value -= value;
        }
        else
        {
            // Any state other than 1 or -1 overwrites the value.
            p.value = value;
        }
    }
}

public class Property
{
    public eProperty type;
    public int value;
}
