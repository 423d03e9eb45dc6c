using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the resource list and what was loaded for it, the bundle manifest, and the atlases and
/// assets the views ask for by bundle name.
/// </summary>
public class ResourceManager
{
    public static readonly ResourceManager instance = new ResourceManager();

    private Dictionary<string, ResourceVO> resDic = new Dictionary<string, ResourceVO>();
    private Dictionary<string, string[]> manifest = new Dictionary<string, string[]>();
    private Dictionary<string, UIAtlas> atlasDic = new Dictionary<string, UIAtlas>();

    public void Add(ResourceVO vo)
    {
        resDic[vo.id] = vo;
    }

    public ResourceVO GetVO(string id)
    {
        ResourceVO vo;
        resDic.TryGetValue(id, out vo);
        return vo;
    }

    /// <summary>
    /// Reads the loaded resource list: a header line, then "id|path|extension|size|crc32" rows.
    /// </summary>
    public void Init()
    {
        foreach (string[] cells in Rows("Resource"))
        {
            AssetPackData data = new AssetPackData();
            data.id = cells[0];
            data.path = cells[1];
            data.extension = cells[2];
            int.TryParse(cells[3], out data.size);
            data.crc32 = cells[4];
            if (!resDic.ContainsKey(data.id))
            {
                ResourceVO vo = new ResourceVO();
                vo.id = data.id;
                vo.path = data.path;
                vo.extension = data.extension;
                Add(vo);
            }
        }
    }

    /// <summary>
    /// Reads the loaded UI manifest: a header line, then "bundle|dependency,dependency" rows.
    /// </summary>
    public void InitManifest()
    {
        manifest = GetLists("UIManifest");
    }

    /// <summary>
    /// A loaded list of named lists: a header line, then "name|id,id,..." rows (the manifest, the resource groups).
    /// </summary>
    public Dictionary<string, string[]> GetLists(string id)
    {
        Dictionary<string, string[]> lists = new Dictionary<string, string[]>();
        foreach (string[] cells in Rows(id))
        {
            lists[cells[0]] = cells.Length > 1 ? cells[1].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries) : new string[0];
        }
        return lists;
    }

    public T GetResource<T>(string id) where T : class
    {
        ResourceVO vo = GetVO(id);
        return vo != null ? vo.asset as T : null;
    }

    /// <summary>
    /// The atlas of a bundle. With no atlas art loaded, a blank atlas of that name stands in.
    /// </summary>
    public UIAtlas GetAtlas(string bundle, string atlasName)
    {
        string key = bundle + "/" + atlasName;
        UIAtlas atlas;
        if (!atlasDic.TryGetValue(key, out atlas) || atlas == null)
        {
            GameObject go = new GameObject(atlasName);
            GameObject.DontDestroyOnLoad(go);
            atlas = go.AddComponent<UIAtlas>();
            atlasDic[key] = atlas;
        }
        return atlas;
    }

    /// <summary>
    /// An asset of a bundle; without the bundle, the same asset from Resources (views from Prefabs/UI).
    /// </summary>
    public Object GetABResource(string bundle, string assetName)
    {
        Object obj = null;
        AssetBundle assetBundle = GetResource<AssetBundle>(bundle);
        if (assetBundle != null)
            obj = assetBundle.LoadAsset(assetName);
        if (obj == null)
            obj = Resources.Load(bundle == "View" ? "Prefabs/UI/" + assetName : assetName);
        return obj;
    }

    public void GetSpriteAndData(string bundle, string spriteName, out Sprite sprite, out SpriteData data)
    {
        sprite = null;
        data = null;
        SpriteAtlas atlas = GetResource<SpriteAtlas>(bundle);
        if (atlas == null || atlas.datas == null)
            return;

        if (atlas.dataDic == null)
        {
            atlas.dataDic = new Dictionary<string, SpriteData>();
            foreach (SpriteData d in atlas.datas)
                atlas.dataDic[d.name] = d;
        }
        atlas.dataDic.TryGetValue(spriteName, out data);
        if (atlas.spriteDic != null)
            atlas.spriteDic.TryGetValue(spriteName, out sprite);
    }

    private IEnumerable<string[]> Rows(string id)
    {
        string text = GetResource<string>(id);
        if (text == null)
            yield break;
        string[] lines = text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 1; i < lines.Length; i++)
            yield return lines[i].Split('|');
    }
}
