using System;

/// <summary>
/// One art resource: a sprite name, a prefab path or a texture path.
/// </summary>
[Serializable]
public class ArtsConfig : Config
{
    public int id;                  //编号
    public string pathWithName;     //资源名（精灵名或路径）

    public ArtsConfig()
    {
        tableName = "ArtsConfig";
    }
}
