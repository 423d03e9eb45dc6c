using System;

/// <summary>
/// One kind of resource field on the world map; name is a language id, icon an ArtsConfig id.
/// </summary>
[Serializable]
public class MapFieldConfig : Config
{
    public int id;              //编号
    public int type;            //资源类型（eResourceType）
    public int level;           //等级
    public int name;            //名称（文本）
    public int icon;            //图标

    public MapFieldConfig()
    {
        tableName = "MapFieldConfig";
    }
}
