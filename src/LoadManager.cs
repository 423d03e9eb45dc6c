using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Loads the entries of the resource list from persistent data or StreamingAssets. A synchronous
/// load calls back at once; an asynchronous one is queued and loads one entry a frame in Update.
/// </summary>
public class LoadManager
{
    public static readonly LoadManager instance = new LoadManager();

    private Transform root;
    private Queue<ResourceVO> loadQueue = new Queue<ResourceVO>();
    private Dictionary<ResourceVO, LoadCallBack> callBacks = new Dictionary<ResourceVO, LoadCallBack>();
    private Dictionary<string, string[]> resGroups = new Dictionary<string, string[]>();

    public void Init(Transform parent)
    {
        root = parent;
    }

    public void Update()
    {
        if (loadQueue.Count == 0)
            return;

        ResourceVO vo = loadQueue.Dequeue();
        LoadCallBack callBack;
        callBacks.TryGetValue(vo, out callBack);
        callBacks.Remove(vo);
        Read(vo);
        if (callBack != null)
            callBack();
    }

    public void Load(ResourceVO vo, LoadCallBack callBack, bool isAsync)
    {
        if (isAsync)
        {
            loadQueue.Enqueue(vo);
            callBacks[vo] = callBack;
            return;
        }
        Read(vo);
        if (callBack != null)
            callBack();
    }

    /// <summary>
    /// Loads an entry of the resource list; the copy in persistent data wins over StreamingAssets.
    /// </summary>
    public void Load(string id, LoadCallBack callBack, bool isAsync)
    {
        ResourceVO vo = ResourceManager.instance.GetVO(id);
        if (vo == null)
        {
            Debug.LogError("resource not in list: " + id);
            return;
        }
        vo.pathType = File.Exists(FileUtils.PersistentDataPath(vo.fullId, false)) ? LoadPathType.PersistentDataPath : LoadPathType.StreamingAssetsPath;
        Load(vo, callBack, isAsync);
    }

    /// <summary>
    /// Reads the loaded "ResGroup" entry: a header line, then one group a line, "name|id,id,...".
    /// </summary>
    public void SetResGroup()
    {
        resGroups = ResourceManager.instance.GetLists("ResGroup");
    }

    /// <summary>
    /// Loads every entry of a group, then calls back once.
    /// </summary>
    public void LoadGroup(string groupName, LoadCallBack callBack, bool isAsync)
    {
        string[] ids;
        if (!resGroups.TryGetValue(groupName, out ids) || ids.Length == 0)
        {
            if (callBack != null)
                callBack();
            return;
        }

        int left = ids.Length;
        foreach (string id in ids)
        {
            Load(id, () =>
            {
                left--;
                if (left == 0 && callBack != null)
                    callBack();
            }, isAsync);
        }
    }

    private void Read(ResourceVO vo)
    {
        string file;
        if (vo.pathType == LoadPathType.PersistentDataPath)
            file = FileUtils.PersistentDataPath(vo.fullId, false);
        else
            file = FileUtils.StreamingAssetsPath(vo.fullId, false);

        if (vo.pathType != LoadPathType.Web && File.Exists(file))
        {
            vo.asset = File.ReadAllText(file);
        }
        else
        {
            Debug.LogError("load failed: " + file);
        }
    }
}
