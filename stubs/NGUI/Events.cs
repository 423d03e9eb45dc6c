// Replacement for the NGUI toolkit (events: EventDelegate, UIEventListener, UICamera), written from the game's calls.
// UICamera's static Click/Drag are what a host uses to deliver a tap or a drag to a UI object, in NGUI's order.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();

    Callback mCallback;
    public bool oneShot;

    public EventDelegate(Callback call) { mCallback = call; }

    public bool Execute()
    {
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    /// <summary>Runs each delegate of the list once; a delegate removed by an earlier one is skipped, one-shot ones are
    /// removed.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
        {
            if (del == null || !list.Contains(del)) continue;
            del.Execute();
            if (del.oneShot) list.Remove(del);
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        foreach (EventDelegate del in list)
            if (del.mCallback == callback) return del;
        EventDelegate ed = new EventDelegate(callback) { oneShot = oneShot };
        list.Add(ed);
        return ed;
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].mCallback == callback) { list.RemoveAt(i); return true; }
        }
        return false;
    }
}

/// <summary>Forwards the UI messages its GameObject receives to delegates; a disabled collider blocks them.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public object parameter;
    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public BoolDelegate onSelect;
    public VectorDelegate onDrag;
    public VoidDelegate onDragEnd;

    bool isColliderEnabled
    {
        get { Collider c = GetComponent<Collider>(); return c == null || c.enabled; }
    }

    protected void OnClick() { if (isColliderEnabled && onClick != null) onClick(gameObject); }
    protected void OnPress(bool isPressed) { if (isColliderEnabled && onPress != null) onPress(gameObject, isPressed); }
    protected void OnSelect(bool selected) { if (isColliderEnabled && onSelect != null) onSelect(gameObject, selected); }
    protected void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
    protected void OnDragEnd() { if (onDragEnd != null) onDragEnd(gameObject); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

/// <summary>NGUI's event camera: the static state of the current touch, and the host's way in for taps and drags.</summary>
public class UICamera : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public static VoidDelegate onDragEnd;
    public static GameObject hoveredObject;
    public static RaycastHit lastHit;

    static GameObject mPressed;
    static GameObject mSelected;

    public static bool IsPressed(GameObject go) { return go != null && mPressed == go; }

    /// <summary>The object with input focus; changing it sends OnSelect(false) to the old one and OnSelect(true) to
    /// the new one.</summary>
    public static GameObject selectedObject
    {
        get { return mSelected; }
        set
        {
            if (mSelected == value) return;
            GameObject old = mSelected;
            mSelected = value;
            if (old != null) Notify(old, "OnSelect", false);
            if (value != null) Notify(value, "OnSelect", true);
        }
    }

    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>A tap on go: press, select, release, click.</summary>
    public static void Click(GameObject go)
    {
        Touch(go);
        Notify(go, "OnPress", true);
        selectedObject = go;
        mPressed = null;
        Notify(go, "OnPress", false);
        Notify(go, "OnClick", null);
        hoveredObject = null;
    }

    /// <summary>A drag on go by delta (in UI pixels): press, drag start, drag, drag end (onDragEnd), release.</summary>
    public static void Drag(GameObject go, Vector2 delta)
    {
        Touch(go);
        Notify(go, "OnPress", true);
        Notify(go, "OnDragStart", null);
        Notify(go, "OnDrag", delta);
        if (onDragEnd != null) onDragEnd(go);
        Notify(go, "OnDragEnd", null);
        mPressed = null;
        Notify(go, "OnPress", false);
        hoveredObject = null;
    }

    static void Touch(GameObject go)
    {
        hoveredObject = go;
        mPressed = go;
        RaycastHit hit = new RaycastHit();
        hit.point = go.transform.position;
        lastHit = hit;
    }
}
