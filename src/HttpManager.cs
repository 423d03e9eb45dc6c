using UnityEngine;

/// <summary>
/// The web request queue. Nothing in this version of the game sends web requests, so it only keeps its root.
/// </summary>
public class HttpManager
{
    public static readonly HttpManager instance = new HttpManager();

    private Transform root;

    public void Init(Transform parent)
    {
        root = parent;
    }

    public void Update()
    {
    }
}
