/*
 * Lets an item slide left by offsetX on a horizontal swipe and slide back on an opposite swipe, on
 * a click of its button, or on a swipe at another item of the same DragItemType. A static
 * dictionary keeps, per type, the TweenPosition of the item currently slid out, so at most one
 * item per type is out at a time. Opening locks the scroll controller; when a closing tween
 * finishes, it unlocks the controller and clears the entry. While an item of a type is out, button
 * clicks of that type close it instead of running their callback.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 物品拖拽工具
/// </summary>

public class ItemDrag : MonoBehaviour
{
    public delegate void Callback();

    /// <summary>
    /// 物体拖动类别（1：整个面板拖动 2：一个ucitem范围内拖动）
    /// </summary>
    public static Dictionary<DragItemType, TweenPosition> dictCommonTween = new Dictionary<DragItemType, TweenPosition>();
   
    DragItemType type;
    float offsetX;
    ScrollController scrollCtl;
    GameObject button;
    Callback onclickCallback;

    TweenPosition tweenPos;

    public bool isDrag = true;

    Transform trans;

    /// <summary>
    /// 拖动结束点的X坐标
    /// </summary>
    float endDragPosX;
    float endDragPosY;

    float originalXPOS;

    void Awake()
    {
        tweenPos = gameObject.AddComponent<TweenPosition>();
        // Kept disabled until PlayTweenPos; Reset treats a disabled open tween as no longer
        // playing.
        tweenPos.enabled = false;
        tweenPos.duration = 0.2f;
        trans = transform;

        originalXPOS = 0;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="type">拖拽物类型</param>
    /// <param name="offsetX">拖拽物拖拽范围（拖拽界面拖拽范围为Item的宽度，拖拽Item为Item的宽度的2倍）</param>
    /// <param name="scrollCtl"></param>
    /// <param name="button"></param>
    /// <param name="callback"></param>
    public void Init(DragItemType type, float offsetX, ScrollController scrollCtl, GameObject button, Callback callback)
    {
        this.type = type;
        // Makes sure the type has an entry, so later lookups by type find a key.
        if (!dictCommonTween.ContainsKey(type))
            dictCommonTween[type] = null;
        this.offsetX = offsetX;
        this.scrollCtl = scrollCtl;
        this.button = button;
        onclickCallback = callback;

        UIEventListener.Get(gameObject).onDrag = OnDragItem;

        if (button != null)
        {
            UIEventListener.Get(button).onClick = OnclickItem;
        }
    }

    /// <summary>
    /// 物品回滚，返回true表示该item有drag，需要回滚
    /// </summary>
    public bool Reset()
    {
        // Only closes an item whose tween has stopped; that item may belong to another instance,
        // and it slides back right by offsetX from where it stands.
        if (dictCommonTween[type] != null && !dictCommonTween[type].enabled)
        {
            Transform tempTran = dictCommonTween[type].transform;
            Vector3 temp = tempTran.localPosition;
            Vector2 to = new Vector2(temp.x + offsetX, temp.y);

            PlayTweenPos(false, temp, to);
            return true;
        }
        return false;
    }

    #region 拖拽过程

    void OnDragItem(GameObject go, Vector2 delta)
    {
        if (isDrag)
        {
            if (dictCommonTween[type] == null || dictCommonTween[type] == tweenPos)
            {
                DragItem(delta);
            }
            else
            {
                Reset();
            }
        }
    }


    /// <summary>
    /// 使item可以横向拖动
    /// </summary>
    /// <param name="delta"></param>
    void DragItem(Vector2 delta)
    {
        if (tweenPos.enabled)
            return;

        if (Mathf.Abs(delta.x) >= 10)
        {
            endDragPosY = trans.localPosition.y;

            // 0 means not yet captured; the first horizontal drag stores the resting x.
            if (originalXPOS == 0)
            {
                originalXPOS = trans.localPosition.x;
            }

            if (delta.x < 0)
            {
                endDragPosX = originalXPOS - offsetX;
                // Together with the check in OnDragItem, this opens only when no item of the type
                // is out.
                if (dictCommonTween[type] != tweenPos)
                {
                    PlayTweenPos(true, new Vector2(originalXPOS, endDragPosY), new Vector2(endDragPosX, endDragPosY));
                }
            }
            else if (delta.x > 0)
            {
                endDragPosX = originalXPOS;
                // A right swipe closes the item only when it is the one that is out.
                if (dictCommonTween[type] == tweenPos)
                {
                    PlayTweenPos(false, trans.localPosition, new Vector2(endDragPosX, endDragPosY));
                }
            }
        }
    }
    #endregion

    void OnclickItem(GameObject go)
    {
        // A click that closed an open item is consumed; the callback runs only when nothing of the
        // type is out, including an item still sliding open.
        if (!Reset())
        {
            if (dictCommonTween[type] == null)
            {
                onclickCallback();
            }
        }
    }

    /// <summary>
    /// 播放tween动画
    /// </summary>
    /// <param name="isInitPlay">true表示拖动,false表示回归</param>
    void PlayTweenPos(bool isInitPlay, Vector2 from, Vector2 to)
    {
        if (isInitPlay)
        {
            // Opening marks this tween as the open one for the type and clears its finish
            // handlers, so handlers added by earlier closes do not fire on this opening.
            dictCommonTween[type] = tweenPos;
            if (scrollCtl != null)
            {
                scrollCtl.IsLock = true;
            }
            tweenPos.onFinished.Clear();
        }
        else
        {
            // Closing adds this instance's handlers to the open tween, which may be another
            // item's; when it finishes they unlock this instance's scroll controller and clear the
            // type's entry.
            EventDelegate.Add(dictCommonTween[type].onFinished, StopDrawViewCallback);
            EventDelegate.Add(dictCommonTween[type].onFinished, ResetItemTweenCallback);
        }

        TweenPosition tempTween = dictCommonTween[type];
        tempTween.from = from;
        tempTween.to = to;
        tempTween.ResetToBeginning();
        tempTween.PlayForward();
    }

    void StopDrawViewCallback()
    {
        if (scrollCtl != null)
        {
            scrollCtl.IsLock = false;
        }
    }

    void ResetItemTweenCallback()
    {
        dictCommonTween[type] = null;
    }
}
