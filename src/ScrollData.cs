using UnityEngine;

/// <summary>
/// 滚动数据
/// </summary>
public class ScrollData
{
    /// <summary>
    /// 数据ID
    /// </summary>
    public int id;

    /// <summary>
    /// Prefab字符
    /// </summary>
    public string prefab;

    /// <summary>
    /// 对应的UI数据
    /// </summary>
    public object data;

    /// <summary>
    /// Item的宽
    /// </summary>
    public float width;

    /// <summary>
    /// Item的高
    /// </summary>
    public float height;

    /// <summary>
    /// Item的偏移位置
    /// </summary>
    public float position;

    /// <summary>
    /// X/Y的位置
    /// </summary>
    public float axisPos;

    /// <summary>
    /// Scroll要用到的额外信息(比如右键菜单)
    /// </summary>
    public object extraInfo;

    /// <summary>
    /// ScrollData有两种构造
    /// </summary>
    /// <param name="prefab">模板的名字</param>
    /// <param name="width">width</param>
    /// <param name="height">height</param>
    /// <param name="data">对应的数据</param>
    /// <param name="axisPos">X/Y的位置</param>
    public ScrollData(string prefab, float width, float height, object data, float axisPos)
    {
        this.prefab = prefab;
        this.width = width;
        this.height = height;
        this.data = data;
        this.axisPos = axisPos;
    }

    /// <summary>
    /// ScrollData有两种构造
    /// </summary>
    /// <param name="prefab">模板的名字</param>
    /// <param name="width">width</param>
    /// <param name="height">height</param>    
    /// <param name="data">对应的数据</param>
    /// <param name="axisPos">X/Y的位置</param>
    /// <param name="extraInfo">右键菜单信息等</param>
    public ScrollData(string prefab, float width, float height, object data, float axisPos, object extraInfo)
    {
        this.prefab = prefab;
        this.width = width;
        this.height = height;
        this.data = data;
        this.axisPos = axisPos;
        this.extraInfo = extraInfo;
    }
}
