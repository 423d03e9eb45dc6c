/*
 * Virtualized scroll list: only ScrollData entries overlapping the visible window get a
 * ScrollItem, recycled through per-prefab pools. Entries are laid end to end on one axis:
 * horizontal positions grow from 0 by width, vertical ones fall from 0 by height, and scrollSize
 * holds the running total. rect is the window; drags, flings and MoveTo change its x or y, and
 * every change runs SetItems, which binds newly visible entries, repositions shown ones and pools
 * the rest. SetParent and AddPrefab must precede adding data, since item creation reads the parent
 * and registered prefabs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 滚动控制器
/// </summary>
public class ScrollController : UIScrollView
{
    public delegate void ScrollCallBack();

    /// <summary>
    /// Next id for added entries; Clear does not reset it, so ids stay unique across SetData calls
    /// and can key itemDic.
    /// </summary>
    private int dataId;
    /// <summary>
    /// Pooled items per prefab key; AddToPool files items under their GameObject name, which
    /// GetByPool sets to the key.
    /// </summary>
    private Dictionary<string, Stack<ScrollItem>> poolDic = new Dictionary<string, Stack<ScrollItem>>();
    private List<ScrollData> datas = new List<ScrollData>();
    private Dictionary<string, Object> prefabDic = new Dictionary<string, Object>();
    /// <summary>
    /// Items currently shown, keyed by ScrollData.id.
    /// </summary>
    private Dictionary<int, ScrollItem> itemDic = new Dictionary<int, ScrollItem>();
    private GameObject parent;
    /// <summary>
    /// Visible window in content coordinates: x or y is the scroll offset, width and height come
    /// from the panel view size.
    /// </summary>
    private Rect rect;
    /// <summary>
    /// Index range of shown entries after the last SetItems pass.
    /// </summary>
    private int firstIndex;
    private int lastIndex;
    /// <summary>
    /// Total content extent: positive for horizontal lists, zero or negative for vertical ones,
    /// where each entry subtracts its height.
    /// </summary>
    private float scrollSize;
    /// <summary>
    /// While locked, drags are ignored and shown items keep their positions.
    /// </summary>
    private bool isLock;
    private bool isMove;
    /// <summary>
    /// Offset that CheckMove eases the window toward while isMove is set.
    /// </summary>
    private float movePos;
    private float startTime;
    /// <summary>
    /// Last drag delta, used by SetMovePos to project a fling.
    /// </summary>
    private Vector3 direction;

    private ScrollCallBack moveCallBack;

    private void Start()
    {
        // Hooks drag start on the base scroll view so the drag's duration can be timed.
        onDragStarted = OnDragStart;
    }

    private void LateUpdate()
    {
        // Runs the window tween every frame; it does nothing unless isMove is set.
        CheckMove();
    }

    /// <summary>
    /// 拖拽开始
    /// </summary>
    private void OnDragStart()
    {
        startTime = Time.realtimeSinceStartup;
        // Subscribes for the end of this drag; OnDragEnd unsubscribes, so one handler is attached
        // per drag.
        UICamera.onDragEnd += OnDragEnd;
    }

    /// <summary>
    /// 拖拽结束
    /// </summary>
    /// <param name="obj"></param>
    private void OnDragEnd(GameObject obj)
    {
        UICamera.onDragEnd -= OnDragEnd;
        float time = Time.realtimeSinceStartup - startTime;
        // A drag of 0.3 s or less is a flick and starts a projected fling; a longer one only goes
        // through the bounds check.
        if (time <= 0.3f)
        {
            SetMovePos(true);
        }
        else
        {
            RestrictWithinBounds(false, canMoveHorizontally, canMoveVertically);
        }
    }

    /// <summary>
    /// Instead of moving the panel, the window offset moves against the drag on the scrolling axis
    /// and the items are laid out again.
    /// </summary>
    public override void MoveRelative(Vector3 relative)
    {
        if (!isLock)
        {
            direction = relative;
            if (canMoveHorizontally)
            {
                // Dragging content right (positive x) lowers rect.x, revealing earlier entries.
                rect.x -= relative.x;
            }
            else
            {
                rect.y -= relative.y;
            }
            SetItems(false);
        }
    }

    public override bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
    {
        if (!instant)
        {
            if (horizontal)
            {
                // Only when not instant: at or beyond either horizontal end the window is eased
                // back into range and the base momentum in mScroll is cleared, returning true.
                if (rect.x <= 0 || rect.x >= scrollSize - rect.width)
                {
                    SetMovePos(true);
                    mScroll = 0;
                    return true;
                }
            }
            else if (vertical)
            {
                if (rect.y >= 0 || rect.y <= scrollSize + rect.height)
                {
                    SetMovePos(true);
                    mScroll = 0;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 设置父节点
    /// </summary>
    /// <param name="parent"></param>
    public void SetParent(GameObject parent)
    {
        this.parent = parent;
        UIPanel panel = parent.GetComponent<UIPanel>();
        Vector2 size = panel.GetViewSize();
        // The window starts at offset 0 with the panel's view size; GetByPool parents new items
        // under this object, so this must be set first.
        rect = new Rect(0, 0, size.x, size.y);
    }

    /// <summary>
    /// 添加预制
    /// </summary>
    /// <param name="prefab"></param>
    /// <param name="obj"></param>
    public void AddPrefab(string prefab, Object obj)
    {
        // The first registration of a key wins; later ones with the same key are ignored.
        if (!prefabDic.ContainsKey(prefab))
        {
            prefabDic.Add(prefab, obj);
        }
    }

    /// <summary>
    /// 设置移动回调
    /// </summary>
    public ScrollCallBack MoveCallBack
    {
        set { this.moveCallBack = value; }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData(List<ScrollData> list)
    {
        // Replaces all entries: shown items go back to the pool, entries are appended without
        // per-entry layout, and one refreshing SetItems binds data to what is visible.
        Clear();
        int leng = list.Count;
        for (int i = 0; i < leng; i++)
        {
            Add(list[i], false);
        }
        SetItems(true);
    }

    /// <summary>
    /// 添加一条数据
    /// </summary>
    /// <param name="data"></param>
    public void Add(ScrollData data)
    {
        Add(data, true);
    }

    private void Add(ScrollData data, bool refresh)
    {
        // Each entry starts where the previous one ended: horizontal widths 100 and 80 give
        // positions 0 and 100 with scrollSize 180; vertical heights 50 and 60 give 0 and -50 with
        // scrollSize -110.
        data.id = dataId++;
        data.position = scrollSize;
        datas.Add(data);
        scrollSize += canMoveHorizontally ? data.width : -data.height;
        if (refresh)
        {
            SetItems(false);
        }
    }

    /// <summary>
    /// 设置大小
    /// </summary>
    /// <param name="size"></param>
    public void SetSize(ScrollData data, float size)
    {
        // Linear search; nothing changes when the entry is not in the list.
        int index = datas.IndexOf(data);
        if (index >= 0)
        {
            float offset;
            if (canMoveHorizontally)
            {
                offset = size - data.width;
                data.width = size;
            }
            else
            {
                // Vertical lists flip the sign because positions fall downward: height 50 to 60
                // gives offset -10, shifting every later entry 10 further down.
                offset = data.height - size;
                data.height = size;
            }
            int leng = datas.Count;
            for (int i = index + 1; i < leng; i++)
            {
                // Only later entries move; SetSize runs no layout pass, so shown items update on
                // the next SetItems or Refresh.
                datas[i].position += offset;
            }
            scrollSize += offset;
        }
    }

    /// <summary>
    /// 获取数据
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public ScrollData GetData(int index)
    {
        return datas[index];
    }

    /// <summary>
    /// 获取数据长度
    /// </summary>
    public int Length
    {
        get { return datas.Count; }
    }

    /// <summary>
    /// 获取第一个索引
    /// </summary>
    public int FirstIndex
    {
        get { return firstIndex; }
    }

    /// <summary>
    /// 获取最后个索引
    /// </summary>
    public int LastIndex
    {
        get { return lastIndex; }
    }

    /// <summary>
    /// 是否锁定
    /// </summary>
    public bool IsLock
    {
        get { return isLock; }
        set
        {
            isLock = value;
            if (isLock)
            {
                // Locking records the current offset as the tween target and stops any tween;
                // unlocking eases the window back within bounds from where it is.
                movePos = canMoveHorizontally ? rect.x : rect.y;
                isMove = false;
            }
            else
            {
                SetMovePos(false);
            }
        }
    }

    /// <summary>
    /// 获取data的位置
    /// -1：不可见 左、下
    /// 0 : 可见
    /// 1：不可见 右、上
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public int GetDataPos(ScrollData data)
    {
        if (canMoveHorizontally)
        {
            if (data.position + data.width < rect.x)
            {
                return -1;
            }
            else if (data.position > rect.x + rect.width)
            {
                return 1;
            }
        }
        else
        {
            // Vertical positions are at or below 0 and the window runs from rect.y down to rect.y
            // - rect.height; an entry whose bottom is above rect.y gives -1.
            if (data.position - data.height > rect.y)
            {
                return -1;
            }
            else if (data.position < rect.y - rect.height)
            {
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh()
    {
        SetItems(true);
    }

    /// <summary>
    /// 移动到指定位置
    /// </summary>
    /// <param name="data"></param>
    public void MoveTo(ScrollData data)
    {
        if (canMoveHorizontally)
        {
            // Content narrower than the window stays at 0; otherwise the entry goes to the left
            // edge unless that would pass the end, in which case the window stops at scrollSize -
            // rect.width.
            if (scrollSize - rect.width < 0)
            {
                movePos = 0;
            }
            else if (data.position + rect.width < scrollSize)
            {
                movePos = data.position;
            }
            else
            {
                movePos = scrollSize - rect.width;
            }
        }
        else
        {
            // Vertical mirror: short content stays at 0, an entry too near the end pins the window
            // to scrollSize + rect.height, otherwise the entry's top goes to the window top.
            if (scrollSize + rect.height > 0)
            {
                movePos = 0;
            }
            else if (data.position - rect.height < scrollSize)
            {
                movePos = scrollSize + rect.height;
            }
            else
            {
                movePos = data.position;
            }
        }
        // Only sets the target; CheckMove eases there, also while locked.
        isMove = true;
    }

    /// <summary>
    /// 检查移动
    /// </summary>
    private void CheckMove()
    {
        if (isMove)
        {
            if (canMoveHorizontally)
            {
                float val = movePos - rect.x;
                // Snaps once within one unit, otherwise moves a 10 * deltaTime fraction of the
                // remaining gap each frame.
                if (Mathf.Abs(val) < 1f)
                {
                    rect.x = movePos;
                    isMove = false;
                }
                else
                {
                    rect.x = Mathf.Lerp(rect.x, movePos, Time.deltaTime * 10);
                }
            }
            else
            {
                float val = movePos - rect.y;
                if (Mathf.Abs(val) < 1f)
                {
                    rect.y = movePos;
                    isMove = false;
                }
                else
                {
                    rect.y = Mathf.Lerp(rect.y, movePos, Time.deltaTime * 10);
                }
            }
            // Each tween frame lays the items out again.
            SetItems(false);
        }
    }

    /// <summary>
    /// 设置移动位置
    /// </summary>
    /// <param name="isSpeed"></param>
    private void SetMovePos(bool isSpeed)
    {
        if (!isLock)
        {
            if (canMoveHorizontally)
            {
                // Horizontal target range is [0, scrollSize - rect.width]; with isSpeed the target
                // is projected 20 times the last drag delta, e.g. rect.x 250, direction.x -10,
                // scrollSize 500 and width 200 project to 450 and clamp to 300.
                if (scrollSize - rect.width < 0)
                {
                    movePos = 0;
                }
                else
                {
                    movePos = !isSpeed ? rect.x : rect.x - direction.x * 20;
                    movePos = movePos < 0 ? 0 : movePos;
                    movePos = movePos > (scrollSize - rect.width) ? (scrollSize - rect.width) : movePos;
                }
            }
            else
            {
                // Vertical range is [scrollSize + rect.height, 0] with the same projection and
                // clamping; content shorter than the window goes to 0.
                if (scrollSize + rect.height > 0)
                {
                    movePos = 0;
                }
                else
                {
                    movePos = !isSpeed ? rect.y : rect.y - direction.y * 20;
                    movePos = movePos > 0 ? 0 : movePos;
                    movePos = movePos < (scrollSize + rect.height) ? (scrollSize + rect.height) : movePos;
                }
            }
            // Nothing happens while locked; otherwise CheckMove takes over from here.
            isMove = true;
        }
    }

    /// <summary>
    /// 清理
    /// </summary>
    public void Clear()
    {
        // Resets offsets and content size and unlocks; shown items return to their pools, while
        // prefabs, pools and dataId are kept.
        scrollSize = 0;
        rect.x = 0;
        rect.y = 0;
        isLock = false;
        isMove = false;
        if (datas != null)
        {
            datas.Clear();
        }
        if (itemDic != null)
        {
            foreach (ScrollItem item in itemDic.Values)
            {
                AddToPool(item.name, item);
            }
            itemDic.Clear();
        }
    }

    /// <summary>
    /// 资源释放
    /// </summary>
    public void Dispose()
    {
        // Clear runs first so every shown item is in a pool before the pools are destroyed item by
        // item.
        Clear();
        UICamera.onDragEnd -= OnDragEnd;
        datas = null;
        itemDic = null;
        parent = null;
        moveCallBack = null;
        if (prefabDic != null)
        {
            prefabDic.Clear();
            prefabDic = null;
        }
        if (poolDic != null)
        {
            foreach (Stack<ScrollItem> tmpStack in poolDic.Values)
            {
                ScrollItem[] items = tmpStack.ToArray();
                int leng = items.Length;
                for (int i = 0; i < leng; i++)
                {
                    items[i].Dispose();
                }
                items = null;
            }
            poolDic.Clear();
            poolDic = null;
        }
    }

    /// <summary>
    /// 筛选出显示的条目
    /// </summary>
    private void SetItems(bool refresh)
    {
        if (canMoveHorizontally)
        {
            SetHorizontal(refresh);
        }
        else
        {
            SetVertical(refresh);
        }
        // The move callback runs after every layout pass, whether from data changes, drags or
        // tweens.
        if (moveCallBack != null)
        {
            moveCallBack();
        }
    }

    /// <summary>
    /// 水平滚动
    /// </summary>
    private void SetHorizontal(bool refresh)
    {
        ScrollData data;
        ScrollItem item;
        // Start by assuming every shown item leaves; ids found visible below are taken off this
        // list, and the rest are pooled at the end.
        List<int> removeList = new List<int>();
        if (itemDic.Count > 0)
        {
            foreach (int id in itemDic.Keys)
            {
                removeList.Add(id);
            }
        }
        //重绘
        float rightSize = rect.x + rect.width;//右侧位置
        int leng = datas.Count;
        // The scan starts at the entry covering the left edge; lastIndex is first set to the final
        // index, or 0 when empty.
        firstIndex = GetHorizontalIndex(rect.x);
        lastIndex = Mathf.Max(leng - 1, 0);
        for (int i = firstIndex; i < leng; i++)
        {
            data = datas[i];
            // Visible when the entry overlaps [rect.x, rect.x + rect.width], edges included.
            if (data.position + data.width >= rect.x && data.position <= rightSize)
            {
                if (itemDic.TryGetValue(data.id, out item))
                {
                    removeList.Remove(data.id);
                    // Already shown items get new data only on a refreshing pass; newly shown ones
                    // are always bound.
                    if (refresh)
                    {
                        item.SetData(data);
                    }
                }
                else
                {
                    item = GetByPool(data.prefab);
                    item.SetData(data);
                    itemDic.Add(data.id, item);
                }
                if (!isLock)
                {
                    // Item x is relative to the window's left edge; while locked, positions are
                    // left untouched.
                    item.SetPosition(data.position - rect.x, data.axisPos);
                }
            }
            else
            {
                // The scan stops at the first item past the edge; lastIndex is the one before it.
                // If no item lies past the edge, lastIndex stays the final index.
                lastIndex = i - 1;
                break;
            }
        }
        leng = removeList.Count;
        for (int i = 0; i < leng; i++)
        {
            if (itemDic.TryGetValue(removeList[i], out item))
            {
                itemDic.Remove(removeList[i]);
                AddToPool(item.name, item);
            }
        }
    }

    /// <summary>
    /// 获取数据索引
    /// </summary>
    /// <returns></returns>
    private int GetHorizontalIndex(float value)
    {
        // Binary search over entries sorted by rising position for the one spanning value; e.g.
        // positions 0, 100, 180 with widths 100, 80, 120 and value 150 pick index 1. Returns 0
        // with fewer than two entries or when none spans value.
        int right = datas.Count - 1;
        if (right > 0)
        {
            ScrollData data;
            int left = 0;
            int key = 0;
            while (left <= right)
            {
                key = (left + right) >> 1;
                data = datas[key];
                if (data.position <= value && data.position + data.width >= value)
                {
                    return key;
                }
                else if (data.position > value)
                {
                    right = key - 1;
                }
                else if (data.position < value)
                {
                    left = key + 1;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// 垂直滚动
    /// </summary>
    private void SetVertical(bool refresh)
    {
        ScrollData data;
        ScrollItem item;
        // Same pass as SetHorizontal along y, with positions falling downward.
        List<int> removeList = new List<int>();
        if (itemDic.Count > 0)
        {
            foreach (int id in itemDic.Keys)
            {
                removeList.Add(id);
            }
        }
        //重绘
        float rightSize = rect.y - rect.height;//右侧位置
        int leng = datas.Count;
        // The window covers [rect.y - rect.height, rect.y]; an entry is visible when its span
        // [position - height, position] overlaps it.
        firstIndex = GetVerticalIndex(rect.y);
        lastIndex = Mathf.Max(leng - 1, 0);
        for (int i = firstIndex; i < leng; i++)
        {
            data = datas[i];
            if (data.position - data.height <= rect.y && data.position >= rightSize)
            {
                if (itemDic.TryGetValue(data.id, out item))
                {
                    removeList.Remove(data.id);
                    if (refresh)
                    {
                        item.SetData(data);
                    }
                }
                else
                {
                    item = GetByPool(data.prefab);
                    item.SetData(data);
                    itemDic.Add(data.id, item);
                }
                if (!isLock)
                {
                    // Item y is the entry position relative to the window top; x comes from
                    // axisPos.
                    item.SetPosition(data.axisPos, data.position - rect.y);
                }
            }
            else
            {
                // As in the horizontal pass, the first entry past the window's lower edge ends the
                // scan.
                lastIndex = i - 1;
                break;
            }
        }
        leng = removeList.Count;
        for (int i = 0; i < leng; i++)
        {
            if (itemDic.TryGetValue(removeList[i], out item))
            {
                itemDic.Remove(removeList[i]);
                AddToPool(item.name, item);
            }
        }
    }

    /// <summary>
    /// 获取数据索引
    /// </summary>
    /// <returns></returns>
    private int GetVerticalIndex(float value)
    {
        // Positions fall with index here, so a position above value searches to the right; e.g.
        // heights 50, 60, 40 give positions 0, -50, -110, and value -70 picks index 1.
        int right = datas.Count - 1;
        if (right > 0)
        {
            ScrollData data;
            int left = 0;
            int key = 0;
            while (left <= right)
            {
                key = (left + right) >> 1;
                data = datas[key];
                if (data.position >= value && (data.position - data.height) <= value)
                {
                    return key;
                }
                else if (data.position > value)
                {
                    left = key + 1;
                }
                else if (data.position < value)
                {
                    right = key - 1;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// 还入池子
    /// </summary>
    /// <param name="item"></param>
    private void AddToPool(string prefab, ScrollItem item)
    {
        Stack<ScrollItem> stack;
        if (!poolDic.TryGetValue(prefab, out stack))
        {
            stack = new Stack<ScrollItem>();
            poolDic.Add(prefab, stack);
        }
        // The item's Clear hook runs before it is pushed for reuse.
        item.Clear();
        stack.Push(item);
    }

    /// <summary>
    /// 从池子中获取
    /// </summary>
    /// <param name="prefab"></param>
    /// <returns></returns>
    private ScrollItem GetByPool(string prefab)
    {
        Stack<ScrollItem> stack;
        // Reuse a pooled item first; otherwise instantiate the registered prefab under parent with
        // a reset transform and parent's layer. Returns null when the key was never registered
        // with AddPrefab.
        if (poolDic.TryGetValue(prefab, out stack) && stack.Count > 0)
        {
            return stack.Pop();
        }
        Object obj;
        if (prefabDic.TryGetValue(prefab, out obj))
        {
            GameObject go = (GameObject)Instantiate(obj);
            // Naming the object by its key is what lets AddToPool return it to the right stack.
            go.name = prefab;
            Transform tf = go.transform;
            tf.parent = parent.transform;
            tf.localPosition = Vector3.zero;
            tf.localRotation = Quaternion.identity;
            tf.localScale = Vector3.one;
            go.layer = parent.layer;
            ScrollItem item = go.GetComponent<ScrollItem>();
            item.Init(this);
            return item;
        }
        return null;
    }
}

/// <summary>
/// 滚动Item
/// </summary>
public class ScrollItem : MonoBehaviour
{
    /// <summary>
    /// Owning controller, set by Init when the item is created.
    /// </summary>
    protected ScrollController scrollCtl;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="scrollCtl"></param>
    public virtual void Init(ScrollController scrollCtl)
    {
        this.scrollCtl = scrollCtl;
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data"></param>
    public virtual void SetData(ScrollData data)
    {

    }

    /// <summary>
    /// 设置位置
    /// </summary>
    public virtual void SetPosition(float x, float y)
    {
        Vector2 pos;
        pos.x = x;
        pos.y = y;
        // Coordinates from the controller are relative to the window; assigning the Vector2 sets z
        // to 0.
        this.transform.localPosition = pos;
    }

    /// <summary>
    /// 清理
    /// </summary>
    public virtual void Clear()
    {
        
    }

    /// <summary>
    /// 资源释放
    /// </summary>
    public virtual void Dispose()
    {
        Clear();
        scrollCtl = null;
        // Called from the controller's Dispose for pooled items; destroys the GameObject after the
        // Clear hook.
        Destroy(gameObject);
    }
}
