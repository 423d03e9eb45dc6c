// Replacement for the NGUI toolkit (layout: UIPanel, UIScrollView, SpringPanel, UICenterOnChild, UICenterOnClick, UIGrid, UITable,
// NGUITools, NGUIMath), written from the game's calls. Positions are UI pixels in local space; a clipped panel's
// region is baseClipRegion (centre x, y, size z, w) shifted by clipOffset. Scrolling moves the panel and shifts
// clipOffset back, so the region stays on screen while the content moves.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIPanel : UIRect
{
    public enum RenderQueue { Automatic, StartAt, Explicit }
    public delegate void OnClippingMoved(UIPanel panel);

    public int depth;
    public RenderQueue renderQueue = RenderQueue.Automatic;
    public int startingRenderQueue = 3000;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    public Vector4 baseClipRegion;
    public bool cullWhileDragging = true;
    public OnClippingMoved onClipMove;
    [SerializeField] protected float mAlpha = 1f;
    [SerializeField] protected Vector2 mClipOffset;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

    /// <summary>Shift of the clip region; a change runs onClipMove.</summary>
    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set
        {
            if (mClipOffset.x == value.x && mClipOffset.y == value.y) return;
            mClipOffset = value;
            if (onClipMove != null) onClipMove(this);
        }
    }

    public float width { get { return GetViewSize().x; } }
    public float height { get { return GetViewSize().y; } }

    /// <summary>The clip region's size, or the screen's when not clipped.</summary>
    public Vector2 GetViewSize()
    {
        if (clipping != UIDrawCall.Clipping.None) return new Vector2(baseClipRegion.z, baseClipRegion.w);
        return new Vector2(Screen.width, Screen.height);
    }

    /// <summary>Sets the clip region: centre (x, y) and size.</summary>
    public void SetRect(float x, float y, float width, float height)
    {
        baseClipRegion = new Vector4(x, y, width, height);
    }

    /// <summary>The visible region in local space, clip offset included.</summary>
    public void GetLocalRect(out Vector2 min, out Vector2 max)
    {
        Vector2 size = GetViewSize();
        Vector2 c = clipping != UIDrawCall.Clipping.None
            ? new Vector2(baseClipRegion.x + mClipOffset.x, baseClipRegion.y + mClipOffset.y) : Vector2.zero;
        min = new Vector2(c.x - size.x * 0.5f, c.y - size.y * 0.5f);
        max = new Vector2(c.x + size.x * 0.5f, c.y + size.y * 0.5f);
    }

    /// <summary>Bottom-left, top-left, top-right, bottom-right of the visible region, in world space.</summary>
    public Vector3[] worldCorners
    {
        get
        {
            Vector2 a, b;
            GetLocalRect(out a, out b);
            Transform t = transform;
            return new Vector3[] {
                t.TransformPoint(new Vector3(a.x, a.y, 0f)), t.TransformPoint(new Vector3(a.x, b.y, 0f)),
                t.TransformPoint(new Vector3(b.x, b.y, 0f)), t.TransformPoint(new Vector3(b.x, a.y, 0f)) };
        }
    }

    /// <summary>How far content spanning min..max (local space) must move to lie within the visible region; content
    /// larger than the region only has to cover it.</summary>
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Vector2 amin, amax;
        GetLocalRect(out amin, out amax);
        return new Vector3(NGUIMath.ConstrainAxis(min.x, max.x, amin.x, amax.x), NGUIMath.ConstrainAxis(min.y, max.y, amin.y, amax.y), 0f);
    }
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public bool restrictWithinPanel = true;
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
    public OnDragNotification onDragStarted;
    protected float mScroll;
    bool mPressed;
    bool mDragStarted;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }
    public bool canMoveHorizontally { get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; } }
    public bool canMoveVertically { get { return movement == Movement.Vertical || movement == Movement.Unrestricted; } }

    /// <summary>Bounds of the content widgets, in the panel's local space.</summary>
    public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

    /// <summary>Moves the content by relative (the panel moves, the clip offset shifts back).</summary>
    public virtual void MoveRelative(Vector3 relative) { Shift(relative); }

    void Shift(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
    }

    /// <summary>Brings content that went past the panel's edges back: at once when instant, else with a spring.</summary>
    public virtual bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
    {
        UIPanel p = panel;
        if (p == null) return false;
        Bounds b = bounds;
        Vector3 c = p.CalculateConstrainOffset(b.min, b.max);
        if (!horizontal) c.x = 0f;
        if (!vertical) c.y = 0f;
        if (Mathf.Abs(c.x) < 0.1f && Mathf.Abs(c.y) < 0.1f) return false;
        mScroll = 0f;
        if (instant) MoveRelative(c);
        else SpringPanel.Begin(gameObject, transform.localPosition + c, 13f);
        return true;
    }

    /// <summary>Puts the content's contentPivot corner on the same corner of the panel's region.</summary>
    public void ResetPosition()
    {
        UIPanel p = panel;
        if (p == null || !gameObject.activeInHierarchy) return;
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
        Bounds b = bounds;
        if (b.size.x == 0f && b.size.y == 0f) return;
        Vector2 amin, amax;
        p.GetLocalRect(out amin, out amax);
        Vector2 po = NGUIMath.GetPivotOffset(contentPivot);
        Vector3 d = new Vector3(amin.x + (amax.x - amin.x) * po.x - (b.min.x + b.size.x * po.x),
                                amin.y + (amax.y - amin.y) * po.y - (b.min.y + b.size.y * po.y), 0f);
        if (!canMoveHorizontally) d.x = 0f;
        if (!canMoveVertically) d.y = 0f;
        Shift(d);
    }

    /// <summary>A press on the view (from the host or a forwarding item); the release restricts the content.</summary>
    public void Press(bool pressed)
    {
        mPressed = pressed;
        if (pressed) { mDragStarted = false; return; }
        if (restrictWithinPanel && panel != null && panel.clipping != UIDrawCall.Clipping.None)
            RestrictWithinBounds(false, canMoveHorizontally, canMoveVertically);
        mDragStarted = false;
    }

    /// <summary>A drag by delta UI pixels; the first one runs onDragStarted.</summary>
    public void Drag(Vector2 delta)
    {
        if (!mDragStarted) { mDragStarted = true; if (onDragStarted != null) onDragStarted(); }
        Vector3 d = new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f);
        mScroll = 0f;
        MoveRelative(d);
    }

    protected void OnPress(bool pressed) { Press(pressed); }
    protected void OnDrag(Vector2 delta) { if (mPressed) Drag(delta); }
}

/// <summary>Moves a panel toward a target position, easing each frame, and keeps its clip region in place.</summary>
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target;
    public float strength = 10f;
    public OnFinished onFinished;

    protected void Update()
    {
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, 1f - (float)System.Math.Exp(-strength * Time.deltaTime));
        bool done = (after - target).magnitude < 0.01f;
        if (done) after = target;
        transform.localPosition = after;
        UIPanel p = GetComponent<UIPanel>();
        if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - (after.x - before.x), p.clipOffset.y - (after.y - before.y));
        if (done)
        {
            enabled = false;
            if (onFinished != null) onFinished();
        }
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}

/// <summary>Springs the scroll view so that a child of this object sits at the panel's centre.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public float springStrength = 8f;
    public OnCenterCallback onCenter;
    GameObject mCenteredObject;

    public GameObject centeredObject { get { return mCenteredObject; } }

    protected void Start() { Recenter(); }

    /// <summary>Centres on the active child nearest to the panel's centre.</summary>
    public void Recenter()
    {
        UIPanel p = GetComponentInParent<UIPanel>();
        if (p == null) return;
        Vector3[] c = p.worldCorners;
        Vector3 center = (c[0] + c[2]) * 0.5f;
        Transform best = null;
        float min = float.MaxValue;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeInHierarchy) continue;
            float d = (t.position - center).magnitude;
            if (d < min) { min = d; best = t; }
        }
        if (best != null) CenterOn(best);
    }

    public void CenterOn(Transform target)
    {
        UIPanel p = GetComponentInParent<UIPanel>();
        if (p == null || target == null) return;
        Vector3[] c = p.worldCorners;
        Transform pt = p.cachedTransform;
        Vector3 offset = pt.InverseTransformPoint(target.position) - pt.InverseTransformPoint((c[0] + c[2]) * 0.5f);
        UIScrollView sv = p.GetComponent<UIScrollView>();
        if (sv != null && !sv.canMoveHorizontally) offset.x = 0f;
        if (sv != null && !sv.canMoveVertically) offset.y = 0f;
        offset.z = 0f;
        SpringPanel.Begin(p.cachedGameObject, pt.localPosition - offset, springStrength);
        mCenteredObject = target.gameObject;
        if (onCenter != null) onCenter(mCenteredObject);
    }
}

/// <summary>A tap on this child centres it through the UICenterOnChild above it.</summary>
public class UICenterOnClick : MonoBehaviour
{
    protected void OnClick()
    {
        UICenterOnChild center = GetComponentInParent<UICenterOnChild>();
        if (center != null) center.CenterOn(transform);
    }
}

/// <summary>Lays its children out in cells of cellWidth x cellHeight, maxPerLine to a line (0 = one line).</summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }
    public enum Sorting { None, Alphabetic, Custom }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;
    public System.Comparison<Transform> onCustomSort;
    public bool repositionNow;

    protected void Start() { Reposition(); }

    protected void Update()
    {
        if (repositionNow) { repositionNow = false; Reposition(); }
    }

    /// <summary>The children to lay out, in order: hierarchy order, by name (Alphabetic) or by onCustomSort.</summary>
    public List<Transform> GetChildList()
    {
        List<Transform> list = NGUITools.Children(transform, hideInactive);
        if (onCustomSort != null) return list.OrderBy(t => t, Comparer<Transform>.Create(onCustomSort)).ToList();
        if (sorting == Sorting.Alphabetic) return list.OrderBy(t => t.name, System.StringComparer.Ordinal).ToList();
        return list;
    }

    public void AddChild(Transform trans)
    {
        trans.parent = transform;
        Reposition();
    }

    public void Reposition()
    {
        List<Transform> list = GetChildList();
        int x = 0, y = 0, maxX = 0, maxY = 0;
        Vector3[] pos = new Vector3[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
            pos[i] = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, list[i].localPosition.z)
                : new Vector3(cellWidth * y, -cellHeight * x, list[i].localPosition.z);
            maxX = Mathf.Max(maxX, arrangement == Arrangement.Horizontal ? x : y);
            maxY = Mathf.Max(maxY, arrangement == Arrangement.Horizontal ? y : x);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; y++; }
        }
        Vector2 po = NGUIMath.GetPivotOffset(pivot);
        float fx = maxX * cellWidth * po.x, fy = maxY * cellHeight * (po.y - 1f);
        for (int i = 0; i < list.Count; i++) list[i].localPosition = new Vector3(pos[i].x - fx, pos[i].y - fy, pos[i].z);
    }

    /// <summary>Moves the grid so that its content lies within the panel above it.</summary>
    public void ConstrainWithinPanel()
    {
        UIPanel p = GetComponentInParent<UIPanel>();
        if (p == null) return;
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(p.transform, transform);
        transform.localPosition += p.CalculateConstrainOffset(b.min, b.max);
    }
}

/// <summary>Lays its children out in rows of `columns` (0 = one row), each cell as large as the widgets of its
/// column and row, with padding around each.</summary>
public class UITable : MonoBehaviour
{
    public int columns;
    public Vector2 padding = Vector2.zero;
    public bool hideInactive = true;
    public bool repositionNow;

    protected void Start() { Reposition(); }

    protected void Update()
    {
        if (repositionNow) { repositionNow = false; Reposition(); }
    }

    public List<Transform> GetChildList() { return NGUITools.Children(transform, hideInactive); }

    public void Reposition()
    {
        List<Transform> list = GetChildList();
        Bounds[] b = new Bounds[list.Count];
        int cols = columns > 0 ? Mathf.Min(columns, list.Count) : list.Count;
        float[] colW = new float[Mathf.Max(cols, 1)];
        float[] rowH = new float[cols > 0 ? (list.Count + cols - 1) / cols : 0];
        for (int i = 0; i < list.Count; i++)
        {
            b[i] = NGUIMath.CalculateRelativeWidgetBounds(list[i], list[i]);
            Vector3 s = list[i].localScale;
            b[i].min = Vector3.Scale(b[i].min, s);
            b[i].max = Vector3.Scale(b[i].max, s);
            colW[i % cols] = Mathf.Max(colW[i % cols], b[i].size.x);
            rowH[i / cols] = Mathf.Max(rowH[i / cols], b[i].size.y);
        }
        for (int i = 0; i < list.Count; i++)
        {
            float x = padding.x, y = -padding.y;
            for (int c = 0; c < i % cols; c++) x += colW[c] + padding.x * 2f;
            for (int r = 0; r < i / cols; r++) y -= rowH[r] + padding.y * 2f;
            list[i].localPosition = new Vector3(x - b[i].min.x, y - b[i].max.y, list[i].localPosition.z);
        }
    }
}

public static class NGUITools
{
    /// <summary>A copy of prefab under parent, with a reset local position, rotation and scale.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static void SetActive(GameObject go, bool state, bool compatibilityMode) { if (go != null) go.SetActive(state); }

    public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

    /// <summary>The direct children of t, active ones only when activeOnly.</summary>
    public static List<Transform> Children(Transform t, bool activeOnly)
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            if (!activeOnly || c.gameObject.activeSelf) list.Add(c);
        }
        return list;
    }
}

public static class NGUIMath
{
    /// <summary>Where the pivot lies in a rectangle: x 0 left to 1 right, y 0 bottom to 1 top.</summary>
    public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
    {
        int i = (int)pv;
        return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
    }

    /// <summary>The offset that moves min..max inside amin..amax on one axis (or over it, when larger).</summary>
    public static float ConstrainAxis(float min, float max, float amin, float amax)
    {
        float diff = (max - min) - (amax - amin);
        if (diff > 0f) { amin -= diff; amax += diff; }
        if (min < amin) return amin - min;
        if (max > amax) return amax - max;
        return 0f;
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive) { return CalculateRelativeWidgetBounds(trans, trans, considerInactive); }
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content) { return CalculateRelativeWidgetBounds(relativeTo, content, false); }

    /// <summary>Bounds of the widgets on content and below it, in relativeTo's local space (zero when there are
    /// none).</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive)
    {
        bool any = false;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>(considerInactive))
        {
            Vector2 min, max;
            w.GetLocalRect(out min, out max);
            Transform t = w.transform;
            Vector3[] pts = {
                t.TransformPoint(new Vector3(min.x, min.y, 0f)), t.TransformPoint(new Vector3(max.x, max.y, 0f)),
                t.TransformPoint(new Vector3(min.x, max.y, 0f)), t.TransformPoint(new Vector3(max.x, min.y, 0f)) };
            foreach (Vector3 wp in pts)
            {
                Vector3 p = relativeTo.InverseTransformPoint(wp);
                if (!any) { b = new Bounds(p, Vector3.zero); any = true; }
                else b.Encapsulate(p);
            }
        }
        return b;
    }
}
