/*
 * Holds one row of the item table: mostly int fields, plus string-keyed dictionaries for drop,
 * price and use limits, one string key and one float parameter, with a constructor that sets the
 * inherited tableName.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ItemConfig : Config
{
    public int id;              //编号                   
    public int type;            //主类型                 
    public int quality;         //品质                   
    public int rank;            //排序等级               
    public int give;            //赠送等级               
    public int usage;           //用途                   
    /// <summary>
    /// The dictionaries and key stay null after construction, because the constructor assigns only
    /// tableName.
    /// </summary>
    public Dictionary<string, List<int>> drop;         //掉落                   
    public int batch;           //批量使用               
    public Dictionary<string, List<int>> price;         //价格                   
    public int stack;           //堆叠上限               
    public int ownLimit;        //拥有数量上限           
    public Dictionary<string, int> useLimit;            //使用上限               
    public string key;          //分配键                 
    public int parameter1;      //参数1                  
    /// <summary>
    /// Of the three parameters, only this one is a float.
    /// </summary>
    public float parameter2;    //参数2                  
    public int parameter3;      //参数3                  
    public int name;            //物品名称               
    public int description;     //物品描述               
    public int icon;            //物品图标               

    /// <summary>
    /// All numeric fields start at zero.
    /// </summary>
    public ItemConfig()
    {
        tableName = "ItemConfig";
    }
}
