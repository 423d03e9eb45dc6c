using System;

/// <summary>
/// One star of an achievement group; name and desc are language ids.
/// </summary>
[Serializable]
public class AchievementConfig : Config
{
    public int id;              //编号
    public int group;           //成就组
    public int starlv;          //星级
    public int reward;          //奖励（钻石）
    public int name;            //名称（文本）
    public int desc;            //描述（文本）

    public AchievementConfig()
    {
        tableName = "AchievementConfig";
    }
}
