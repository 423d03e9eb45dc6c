using UnityEngine;

/// <summary>
/// A screen driven by script instead of a View class; UIManager.Show/Hide keep one per prefab.
/// </summary>
public class LuaView
{
    private GameObject mUIPrefab;

    public string Name { get; private set; }

    public UILayer Layer { get; private set; }

    public object[] Data { get; private set; }

    public LuaView(string name, UILayer layer, GameObject go)
    {
        Name = name;
        Layer = layer;
        mUIPrefab = go;
    }

    public void Showing(params object[] data)
    {
        Data = data;
        mUIPrefab.SetActive(true);
    }

    public void Hiding()
    {
        mUIPrefab.SetActive(false);
    }

    public void Back()
    {
        Showing(Data);
    }
}
