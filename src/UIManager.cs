/*
 * Singleton that builds the UI layer panels under the tagged UIRoot, then loads, shows, hides and
 * destroys views by prefab name. C# views are created from a type named like the prefab and
 * configured by its UIAttribute. Lua views wrap the same kind of prefab instance, and both kinds
 * are cached by name. Showing a Default-layer view hides every other view outside the Guide and
 * tip layers and records the previous view for Back. Static helpers show tip, guide, dialog and
 * cost views, then pass them data by message or notification.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIManager
{
	/// <summary>
	/// C# views keyed by prefab name, which is also the type name used to create them.
	/// </summary>
	private Dictionary<string, View> viewDic;

    private Dictionary<string, LuaView> luaViewDic;
    
	/// <summary>
	/// Non-UI transforms already attached through AddChild.
	/// </summary>
	private List<Transform> sceneDic;

    /// <summary>
    /// Created on first use of the class; needs objects tagged UICamera and UIRoot in the scene, or
    /// the constructor fails.
    /// </summary>
    public static readonly UIManager Instance = new UIManager();

    public static Camera UICamera { get; private set; }

    public static UIRoot UIRoot { get; private set; }

	#region ===初始化操作===
    public UIManager()
    {
		viewDic = new Dictionary<string, View> ();
        luaViewDic = new Dictionary<string, LuaView>();
		sceneDic = new List<Transform>();
		layerPanelDic = new Dictionary<UILayer, Transform>();

        UICamera = GameObject.FindWithTag("UICamera").GetComponent<Camera>();
        UIRoot = GameObject.FindWithTag("UIRoot").GetComponent<UIRoot>();
        // The root survives scene loads, so views parented under it persist across scenes.
        GameObject.DontDestroyOnLoad(UIRoot.gameObject);

        AutoWidth();
        InitChildPanel();
    }

    private void AutoWidth()
    {
        UIRoot.scalingStyle = global::UIRoot.Scaling.ConstrainedOnMobiles;
        // Fits the root to the screen width; on a 1280 px wide screen the camera orthographicSize
        // becomes 640 / 1280 = 0.5.
        UIRoot.manualWidth = Screen.width;
        UIRoot.fitWidth = true;
        UIRoot.fitHeight = false;

        UICamera.orthographicSize = 640f / Screen.width;
    }

	private void InitChildPanel()
	{
        // GetComponentsInChildren includes the root's own panel, which the check keeps; every
        // other existing panel is destroyed before the layers are rebuilt.
        UIPanel[] panels = UIRoot.GetComponentsInChildren<UIPanel>();
        for (int i = 0; i < panels.Length; i++)
        {
            if (panels[i].transform != UIRoot.transform)
            {
                GameObject.Destroy(panels[i].gameObject);
            }
        }

        for (int i = 0; i < 6; i++)
        {
            GameObject go = new GameObject();
            TransformUtil.Reset(go.transform, UIRoot.transform);
            UIPanel panel = go.AddComponent<UIPanel>();
            // Layers come from the UILayer values 0 to 5. For i = 2, depth is 101 and
            // startingRenderQueue is 2000 + 101 + 1000 = 3101, so each higher layer draws after
            // the lower ones.
            UILayer layer = (UILayer)(int)Enum.Parse(typeof(UILayer), i.ToString());
            go.name = layer.ToString();
            panel.depth = i * 50 + 1;
            panel.renderQueue = UIPanel.RenderQueue.StartAt;
            panel.startingRenderQueue = 2000 + panel.depth + 500 * i;
            panel.gameObject.layer = LayerMask.NameToLayer("UI");
            layerPanelDic.Add(layer, panel.transform);
        }
	}

    #endregion

    #region ===Lua界面操作===
    /// <summary>
    /// A Lua view is created once per name and reused; if its prefab can't be loaded, nothing is
    /// shown.
    /// </summary>
    public void Show(string name, UILayer layer, params object[] data)
    {
        LuaView view;
        if (!luaViewDic.TryGetValue(name, out view))
        {
            GameObject go = InstantiatePrefab(name, layer);
            if (go != null)
            {
                view = new LuaView(name, layer, go);
                luaViewDic.Add(name, view);
            }
        }

        if (view != null)
        {
            // Only Default-layer views replace the current screen and update the history used by
            // Back.
            if (layer == UILayer.Default)
            {
                HideOtherView(name);
                lastView = nowView;
                nowView = name;
            }
            view.Showing(data);
        }
    }

    public void Hide(string name)
    {
        LuaView view;
        if (luaViewDic.TryGetValue(name, out view))
        {
            view.Hiding();
        }
    }
    #endregion

	#region === C# 界面操作 ===
    
    //显示界面
	public void ShowView<T> (string name) where T : View
    {
        // The type is resolved from name, not from T.
        ShowView(name);
	}

    public void ShowView(string name)
    {
        View view;
        if (!viewDic.TryGetValue(name, out view))
            view = CreateView(Type.GetType(name), name);
        if (view != null)
        {
            if (view.Layer == UILayer.Default)
            {
                HideOtherView(name);
                lastView = nowView;
                nowView = name;
            }
            view.Showing();
        }
    }

    /// <summary>
    /// 界面返回到上一级页面
    /// </summary>
    public void Back()
    {
        // Shows lastView again through Show or ShowView, which for Default-layer views makes the
        // view being left the new lastView. With nowView A and lastView B, Back shows B and sets
        // lastView to A, so repeated Back alternates between the two.
        if (!string.IsNullOrEmpty(lastView))
        {
            HideOtherView(lastView);
            string tempView = lastView;
            LuaView luaView;
            if (luaViewDic.TryGetValue(tempView, out luaView))
                Show(tempView, luaView.Layer, luaView.Data);
            else
                ShowView(lastView);
            View temp;
            // After showing, the view's own Back hook runs; a C# view takes precedence over a Lua
            // view of the same name.
            if (viewDic.TryGetValue(tempView, out temp))
            {
                temp.Back();
                return;
            }
            LuaView luaTemp;
            if (luaViewDic.TryGetValue(tempView, out luaTemp))
            {
                luaTemp.Back();
                return;
            }
        }
    }

	//隐藏界面
	public void HideView<T>(string name) where T : View
    {
        HideView(name);
	}

    public void HideView(string name)
    {
        View view;
        if (viewDic.TryGetValue(name, out view))
            view.Hiding();
    }
    #endregion

	#region === 普通的操作 ===
	private Dictionary<UILayer,Transform> layerPanelDic;

	//获得某个层的节点
	public Transform GetLayerTransform(UILayer layer)
	{
		// Unknown layers fall back to the root.
		if (layerPanelDic.ContainsKey (layer))
			return layerPanelDic[layer];
        return UIRoot.transform;
	}

	//创建view实例
    private View CreateView(Type type, string prefabID)
    {
        var attr = (UIAttribute)Attribute.GetCustomAttribute(type, typeof(UIAttribute));

        GameObject go = InstantiatePrefab(prefabID, attr.Layer);
        View view = null;
        if (go != null)
        {
            view = Activator.CreateInstance(type) as View;
            if (attr.CommandType != null)
            {
                // One command instance per view, linked both ways and registered with ViewControl
                // under each notification name it lists.
                ICommand command = Activator.CreateInstance(attr.CommandType) as ICommand;
                command.SetView(view);
                view.SetCommand(command);
                if (command.ListNotificationInterests().Count > 0)
                {
                    foreach (string notificationName in command.ListNotificationInterests())
                    {
                        ViewControl.Instance.RegisterCommand(notificationName, command);
                    }
                }
            }
            // Activation runs Start and Adaptive before Layer and DontDestroy are set, so those
            // hooks see the default values.
            view.Activation(go);
            view.Layer = attr.Layer;
            view.DontDestroy = attr.DontDestroy;
            viewDic.Add(prefabID, view);
        }

        return view;
    }

    private GameObject InstantiatePrefab(string prefabID, UILayer layer)
    {
        GameObject prefabInstance = null;
        UnityEngine.Object objPrefab = null;

        // The View asset bundle is tried first, then Resources at Prefabs/UI/ plus the name; null
        // is returned if both fail.
        AssetBundle assetBundle = ResourceManager.instance.GetResource<AssetBundle>("View");
        if (assetBundle != null)
        {
            objPrefab = assetBundle.LoadAsset(prefabID);
        }

        if (objPrefab == null)
        {
            string prefabPath = "Prefabs/UI/" + prefabID;            
            objPrefab = Resources.Load(prefabPath);
        }          

        if (objPrefab != null)
        {
			prefabInstance = UnityEngine.Object.Instantiate(objPrefab) as GameObject;
            prefabInstance.name = prefabID;

			Transform panelTrans;
			if(!layerPanelDic.TryGetValue(layer,out panelTrans))
			{
                panelTrans = UIRoot.transform;
			}

            // The instance is parented to its layer panel, or to the root if the layer is unknown,
            // with unit scale and zero local position.
            prefabInstance.transform.parent = panelTrans;
            prefabInstance.transform.localScale = Vector3.one;
            prefabInstance.transform.localPosition = Vector3.zero;
        }

        return prefabInstance;
    }

    /// <summary>
    /// 隐藏除指定view以外的所有显示中的界面
    /// </summary>
    /// <param name="name"></param>
    public void HideOtherView(string name)
    {
        foreach (var item in viewDic)
        {
            // Guide and TipAndWraning layers stay visible whatever else is shown.
            if (item.Key != name && item.Value.Layer != UILayer.Guide && item.Value.Layer != UILayer.TipAndWraning)
            {
                item.Value.Hiding();
            }
        }

        foreach (var item in luaViewDic)
        {
            if (item.Key != name && item.Value.Layer != UILayer.Guide && item.Value.Layer != UILayer.TipAndWraning)
            {
                item.Value.Hiding();
            }
        }
    }

    /// <summary>
    /// 隐藏所有界面
    /// </summary>
    public void HideAllView()
    {
        foreach (var item in viewDic.Values)
        {
            item.Hiding();
        }

        foreach (var item in luaViewDic.Values)
        {
            item.Hiding();
        }
    }

    public void DestroyView (string name)
	{
        View view;
        if (viewDic.TryGetValue(name, out view))
        {
            // The command is unregistered before the view is destroyed and removed from the cache.
            ViewControl.Instance.RemoveCommand(view.Command);

            view.Destroy();
            viewDic.Remove(name);
        }
	}

	//销毁view
	public void DestroyAllView ()
	{
        // Clears every command and C# view and unloads unused assets; Lua views and their cache
        // are left as they are.
        ViewControl.Instance.RemoveCommandAll();

        foreach (var item in viewDic.Values)
            item.Destroy ();
		
		//清空
        viewDic.Clear();
        Resources.UnloadUnusedAssets();
	}
	
	#endregion

	#region === MVC相关 ===

	public void SendNotification(string notificationName, params object[] args)
	{
		ViewControl.Instance.ExecuteCommand(notificationName, args);
	}

	#endregion

	#region ===添加非UI场景节点===

	public void AddChild(Transform view,UILayer layer)
	{
		if (!sceneDic.Contains(view))
        {
            // Reparents to the layer panel only on the first add; a layer outside the six makes
            // the indexer throw KeyNotFoundException.
            TransformUtil.Reset(view, layerPanelDic[layer]);
			sceneDic.Add(view);
		}
	}
	public void RemoveChild(Transform view)
	{
		sceneDic.Remove(view);
	}

	#endregion

    private string lastView;
    private string nowView;

    #region Tip功能

    public static void AlertView(string info)
    {
        // Hiding first means an open TipView runs its Dormancy and Enable hooks again before the
        // text is sent.
        UIManager.Instance.HideView("TipView");
        UIManager.Instance.ShowView("TipView");
        Message.instance.Send(9014, info);
    }

    public static void AlertView(string info, Vector3 pos, bool isUI = false)
    {
        UIManager.Instance.ShowView<AlertView>("AlertView");
        if (isUI)
        {
            // isUI chooses which notification name carries the text and position.
            UIManager.Instance.SendNotification("AlertView_UIPositionTips", info, pos);
        }
        else
        {
            UIManager.Instance.SendNotification("AlertView_PositionTips", info, pos);
        }
    }

    #endregion

    /// <summary>
    ///  显示引导界面
    /// </summary>
    /// <param name="msg"></param>
    public static void GuideView(string msg)
    {
        UIManager.Instance.ShowView<GuideView>("GuideView");
        // The view is shown first, so on first use its command is registered before this
        // notification is sent.
        UIManager.Instance.SendNotification("SET_INFO", msg);
    }

    

    /// <summary>
    /// 显示一个对话框View
    /// </summary>
    /// <param name="title"></param>
    /// <param name="msg"></param>
    /// <param name="btn0"></param>
    /// <param name="callBack0"></param>
    /// <param name="isClose"></param>
    public static void Dialog(string title, string msg, string btn0 = null, DialogCallBack callBack0 = null, bool isClose = true)
    {
        // 检查DialogView在不在 不在则创建
        UIManager.Instance.ShowView<DialogView>("DialogView");
        // 发送通知 传入需要显示的信息
        Message.instance.Send(1006, title, msg, btn0, callBack0,isClose);
    }

    /// <summary>
    /// 显示一个对话框View
    /// </summary>
    /// <param name="title"></param>  标题
    /// <param name="msg"></param>  内容
    /// <param name="btn0"></param>  按钮0
    /// <param name="callBack0"></param>  按钮0回调
    /// <param name="btn1"></param>  按钮1
    /// <param name="callBack1"></param>  按钮1回调
    /// <param name="isClose"></param>  是否关闭弹框
    public static void Dialog(string title, string msg, string btn0, DialogCallBack callBack0, string btn1, DialogCallBack callBack1, bool isClose)
    {
        // 检查DialogView在不在 不在则创建
        UIManager.Instance.ShowView<DialogView>("DialogView");
        // 发送通知 传入需要显示的信息
        Message.instance.Send(1006, title, msg, btn0, callBack0, btn1, callBack1, isClose);
    }

	public static void CostResTip(string title, string msg, int costNum, System.Action action, eProperty propertyType = eProperty.Currency)
	{
	    // Shows the view first, then sends the cost details and the action by message.
	    Instance.ShowView<SpeedUpTipView>("SpeedUpTipView");
        Message.instance.Send(9004, title, msg, costNum, action, propertyType);
	}
}
