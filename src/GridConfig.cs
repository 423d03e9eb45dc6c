using System;

/// <summary>
/// One plot of the home city: id is the area id, gridType its kind (eBuildingGrid).
/// </summary>
[Serializable]
public class GridConfig : Config
{
    public int id;              //区域编号
    public int gridType;        //地块类型

    public GridConfig()
    {
        tableName = "GridConfig";
    }
}
