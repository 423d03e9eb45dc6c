using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses GameObjects. Objects handed back are hidden under PoolRoot, each kept with the name
/// (prefab name or Resources path) or the template it was made from, and handed out again for it.
/// </summary>
public class PoolManager
{
    public class PoolType
    {
        public const string View = "View";
    }

    private static PoolManager instance;
    public static PoolManager Instance
    {
        get
        {
            if (instance == null)
                instance = new PoolManager();
            return instance;
        }
    }

    public Transform PoolRoot { get; private set; }

    private Dictionary<string, Stack<GameObject>> namePools = new Dictionary<string, Stack<GameObject>>();
    private Dictionary<GameObject, Stack<GameObject>> templatePools = new Dictionary<GameObject, Stack<GameObject>>();
    // The template of each clone that GetGo made, so PoolGo knows where it goes back.
    private Dictionary<GameObject, GameObject> cloneTemplates = new Dictionary<GameObject, GameObject>();

    private PoolManager()
    {
        GameObject root = new GameObject("PoolRoot");
        GameObject.DontDestroyOnLoad(root);
        PoolRoot = root.transform;
    }

    /// <summary>
    /// An object of the prefab name from a bundle ("View": the UI items, which without the bundle
    /// come from Resources Prefabs/UI); null when there is no such prefab.
    /// </summary>
    public GameObject GetAtPool(string bundle, string name, Transform parent = null)
    {
        GameObject go = Pop(namePools, name);
        if (go == null)
            go = Create(ResourceManager.instance.GetABResource(bundle, name), name);
        return Place(go, parent);
    }

    /// <summary>
    /// An object of the prefab at a Resources path, pooled under that path.
    /// </summary>
    public GameObject GetAtPool(string path, Transform parent)
    {
        GameObject go = Pop(namePools, path);
        if (go == null)
            go = Create(Resources.Load(path), path.Substring(path.LastIndexOf('/') + 1));
        return Place(go, parent);
    }

    public void AddToPool(string name, GameObject go)
    {
        if (go == null)
            return;
        Park(go, PoolOf(namePools, name));
    }

    /// <summary>
    /// A copy of a template object of a view, e.g. a list row, under parent.
    /// </summary>
    public GameObject GetGo(GameObject template, Transform parent)
    {
        GameObject go = Pop(templatePools, template);
        if (go == null)
        {
            go = Create(template, template.name);
            cloneTemplates[go] = template;
        }
        return Place(go, parent);
    }

    /// <summary>
    /// Hands back a copy made by GetGo. Any other object is only hidden where it is.
    /// </summary>
    public void PoolGo(GameObject go)
    {
        GameObject template;
        if (go == null)
            return;
        if (!cloneTemplates.TryGetValue(go, out template))
        {
            go.SetActive(false);
            return;
        }
        Park(go, PoolOf(templatePools, template));
    }

    private static Stack<GameObject> PoolOf<TKey>(Dictionary<TKey, Stack<GameObject>> pools, TKey key)
    {
        Stack<GameObject> pool;
        if (!pools.TryGetValue(key, out pool))
        {
            pool = new Stack<GameObject>();
            pools.Add(key, pool);
        }
        return pool;
    }

    private static GameObject Pop<TKey>(Dictionary<TKey, Stack<GameObject>> pools, TKey key)
    {
        Stack<GameObject> pool;
        GameObject go = null;
        if (pools.TryGetValue(key, out pool))
        {
            // Skips objects destroyed while they were out of the pool's hands.
            while (go == null && pool.Count > 0)
                go = pool.Pop();
        }
        return go;
    }

    private GameObject Create(Object prefab, string name)
    {
        if (prefab == null)
            return null;
        GameObject go = Object.Instantiate(prefab) as GameObject;
        go.name = name;
        return go;
    }

    private GameObject Place(GameObject go, Transform parent)
    {
        if (go == null)
            return null;
        Transform t = go.transform;
        t.parent = parent;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.SetActive(true);
        return go;
    }

    private void Park(GameObject go, Stack<GameObject> pool)
    {
        go.SetActive(false);
        go.transform.parent = PoolRoot;
        if (!pool.Contains(go))
            pool.Push(go);
    }
}
