using System;
using System.Collections.Generic;

/// <summary>
/// One shop entry selling an ItemConfig item.
/// </summary>
[Serializable]
public class GoodsConfig : Config
{
    public int id;              //编号
    public int shop;            //货架（eShopType）
    public int rank;            //排序
    public int item;            //物品编号
    public Dictionary<string, List<int>> expend;    //价格 [类型,编号,数量]
    public int use;             //可否直接使用
    public int isView;          //是否显示（eGoodsViewType）

    public GoodsConfig()
    {
        // Every instance carries its table name from construction on, and the string must match
        // the GoodsConfig table.
        tableName = "GoodsConfig";
    }
}
