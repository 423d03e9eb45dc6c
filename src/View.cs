/*
 * Base class for C# views built around one instantiated prefab. Activation stores the prefab and
 * runs Start then Adaptive. Showing activates it and calls Enable, while Hiding calls Dormancy and
 * deactivates it. Destroy calls Dormancy and destroys the prefab. Subclasses override these hooks
 * and look up children through GetChild.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class View : Notifier, IView
{
    private Dictionary<Type, object> mBehaviours = new Dictionary<Type, object>();
    protected GameObject mUIPrefab;

    public bool DontDestroy { get; set; }

    public UILayer Layer { get; set; }

	public ICommand Command{ get; private set;}

	public void Activation(GameObject go)
    {
        mUIPrefab  = go;
        Start();
        Adaptive();
    }

    protected virtual void Start()
    { }

    protected virtual void Adaptive()
    { }

    protected virtual void Enable()
    { }

    protected virtual void Dormancy()
    { }

    public virtual void Back()
    { }
    
    /// <summary>
    /// 显示
    /// </summary>
    public void Showing()
    {
        if (mUIPrefab != null)
        {
            mUIPrefab.SetActive(true);
            Enable();
        }
    }

    /// <summary>      
    /// 隐藏 
    /// </summary>
    public void Hiding()
    {
        // Hiding an inactive prefab does nothing, so Dormancy runs once per visible period;
        // Showing has no such check and calls Enable every time.
        if (mUIPrefab != null && mUIPrefab.activeSelf)
        {
            Dormancy();
            mUIPrefab.SetActive(false);
        }
    }

    public void SetCommand(ICommand command)
    {
        Command = command;
    }

    public virtual void Destroy()
    {
        Dormancy();
        if (mUIPrefab != null)
        {
            GameObject.Destroy(mUIPrefab);
            mUIPrefab = null;
        }
    }

    protected T GetChild<T>(string childName) where T : MonoBehaviour
    {
        T[] objs = null;
        // Components of each type are gathered once and cached, so children added later are not
        // found; if several share the name, the last one wins.
        if (mBehaviours.ContainsKey(typeof(T)))
        {
            objs = mBehaviours[typeof(T)] as T[];
        }
        else
        {
            objs = mUIPrefab.GetComponentsInChildren<T>();
            mBehaviours.Add(typeof(T), objs);
        }

        GameObject gameObj = null;
        foreach (T obj in objs)
        {
            if (childName.Equals(obj.name))
            {
                gameObj = obj.gameObject;
            }
        }
        if (gameObj != null)
        {
            return gameObj.GetComponent<T>();
        }
        return null;
    }

    protected GameObject GetChild(string childName)
    {
        // FindChild takes a name or path under the prefab; a missing child makes .gameObject throw
        // NullReferenceException.
        GameObject objs = mUIPrefab.transform.FindChild(childName).gameObject;                
        return objs;
    }
}
