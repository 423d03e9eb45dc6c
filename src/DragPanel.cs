/*
 * Drives an NGUI carousel in which the panel's first and last children are hidden spare items and
 * the children between them are visible slots whose laid-out position, scale and depth are
 * recorded once. A horizontal drag over 10 units, or a click on a slot beside the middle, shifts
 * every visible item one slot with tweens. A spare grows in on the side the items move away from,
 * and the item leaving at the other end shrinks away to become a spare. The new arrangement is
 * built in temporary fields during the tweens and committed by InvokeNextDrag, which then reports
 * the middle item through finishCallBack. Callers run InitDragPanel, then SetItemInfo, then
 * SetItemData.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Read-only snapshot of one slot's local position and scale; used as tween endpoints and as the
/// target when items are snapped back.
/// </summary>
public struct ItemTransConfig 
{
    Vector3 pos;
    Vector3 scale;

    public ItemTransConfig(Vector3 pos, Vector3 scale) 
    { 
        this.pos = pos;
        this.scale = scale;
    }

    public Vector3 Pos { get { return pos; } }
    public Vector3 Scale { get { return scale; } }
}


/// <summary>
/// Holds the tween components and UIPanel that its constructor adds to one item; copies of the
/// struct point at the same components, so changes made through any copy reach the item.
/// </summary>
public struct TweenReference
{
    TweenPosition tweenPos;
    TweenScale tweenScale;
    TweenAlpha tweenAlpha;
    UIPanel panel;

    public TweenReference(GameObject go, float duration)
    {
        Vector3 tempPos = go.transform.localPosition;
        Vector3 tempScale = go.transform.localScale;

        tweenPos = go.AddComponent<TweenPosition>();
        tweenScale = go.AddComponent<TweenScale>();
        tweenAlpha = go.AddComponent<TweenAlpha>();
        panel = go.AddComponent<UIPanel>();

        //重置TweenPos
        this.tweenPos.from = tempPos;
        this.tweenScale.from = tempScale;

        // from and to both equal the current transform, so if these tweens run before a shift
        // gives them real endpoints, they keep the item where it was laid out.
        this.tweenPos.to = tempPos;
        this.tweenScale.to = tempScale;

        this.tweenPos.duration = duration;
        this.tweenScale.duration = duration;
        this.tweenAlpha.duration = duration;

        go.transform.localPosition = tempPos;
        go.transform.localScale = tempScale;
    }

    public TweenPosition TweenPos { get { return tweenPos; } }
    public TweenScale TweenScale { get { return tweenScale; } }
    public TweenAlpha TweenAlpha { get { return tweenAlpha; } }
    public UIPanel Panel { get { return panel; } }
}


public class DragPanel : MonoBehaviour
{
    /// <summary>
    /// Base sorting depth: spares sit at it, and visible slots count up from it towards the middle
    /// and back down, so the middle item draws on top.
    /// </summary>
    int minDepth = 105;
    /// <summary>
    /// Seconds for every position, scale and alpha tween added to the items.
    /// </summary>
    float duration = 0.5f;
    /// <summary>
    /// allItemList holds every child including the spares; showItemList holds only the visible
    /// items in slot order, with index 0 next to the left spare.
    /// </summary>
    List<GameObject> allItemList = new List<GameObject>();
    List<GameObject> showItemList = new List<GameObject>();
   
    /// <summary>
    /// Data objects cycled through the slots; indices into it wrap at both ends through
    /// SetConfigIndex.
    /// </summary>
    List<object> listConfig;

    /// <summary>
    /// Indices into listConfig for the data shown in the leftmost, rightmost and middle visible
    /// slots; each shift moves all three by one.
    /// </summary>
    int leftFlankIndex;
    int rightFlankIndex;
    int middleFlankIndex;

    Dictionary<GameObject, TweenReference> dictTween = new Dictionary<GameObject, TweenReference>();

    GameObject dragPanel;
    Transform dragPanelTrans;
    int middleItemIndex;
    /// <summary>
    /// First holds the child count, then InitDragItem reuses it as ceil(n/2) for n visible slots,
    /// which is the number of slots from the left end to the middle inclusive.
    /// </summary>
    int itemCount;
    /// <summary>
    /// False from the start of a shift until InvokeNextDrag or ResetDragItem; drags and clicks are
    /// ignored meanwhile.
    /// </summary>
    bool isDragEnd = true;

    GameObject leftBorderItem;
    GameObject rightBorderItem;

    /// <summary>
    /// Stored per slot index and fixed after init: items move between slots, but these slot values
    /// never change.
    /// </summary>
    List<ItemTransConfig> showItemPos = new List<ItemTransConfig>();
    List<int> showItemDepth = new List<int>();

    GameObject tempGameobject;
    Transform tempTrans;
    TweenReference tweenRef;

    ItemTransConfig leftBorderPos;
    ItemTransConfig rightBorderPos;

    int leftBorderDepth;
    int rightBorderDepth;

    /// <summary>
    /// Arrangement being built during a shift; ResetItem or ResetDragItem copies it into the live
    /// fields.
    /// </summary>
    GameObject tempLeftBorderItem;
    GameObject tempRightBorderItem;
    List<GameObject> tempshowItemList;

    /// <summary>
    /// setDataCallBack fills an item with one data object; finishCallBack receives the middle item
    /// and its data after a fill or a finished shift.
    /// </summary>
    NotifyDragItemInfo setDataCallBack;
    NotifyDragItemInfo finishCallBack;

    public bool IsDragEnd
    {
        get { return isDragEnd; }
    }

    public delegate void NotifyDragItemInfo(GameObject obj, object data);



    /// <summary>
    /// Reads the children and wires their input at once, so it must run once, before SetItemInfo
    /// and SetItemData.
    /// </summary>
    public void InitDragPanel(NotifyDragItemInfo setDataCallBack, NotifyDragItemInfo finishCallBack)
    {
        dragPanel = gameObject;
        dragPanelTrans = transform;
        InitDragItem();
        this.setDataCallBack = setDataCallBack;
        this.finishCallBack = finishCallBack;
    }

    public void SetItemInfo(List<object> listConfig)
    {
        this.listConfig = listConfig;
    }

    /// <summary>
    /// Fills every visible slot from listConfig around middleIndex, which also sets the three flank
    /// indices, then reports the middle slot as selected; middleIndex must be a valid listConfig
    /// index.
    /// </summary>
    public void SetItemData(int middleIndex)
    {
        Dictionary<GameObject,object> dictConfig= GetShowConfigList(middleIndex);
        List<GameObject> listGo = new List<GameObject>(dictConfig.Keys);

        for (int i = 0; i < listGo.Count; i++)
        {
           setDataCallBack(listGo[i], dictConfig[listGo[i]]);
        }

        //最中间道具为选中道具
        finishCallBack(showItemList[middleItemIndex], listConfig[middleFlankIndex]);
    }

    /// <summary>
    /// Abandons a shift: it adopts the temporary arrangement and snaps every visible item to its
    /// slot's stored position and scale. Both spares go back to their stored places with alpha 0,
    /// and all depths are rebuilt. Before any shift the temporary fields equal the live ones from
    /// init, so a call then only re-lays out the panel.
    /// </summary>
    public void ResetDragItem()
    {
        showItemList = tempshowItemList;
        leftBorderItem = tempLeftBorderItem;
        rightBorderItem = tempRightBorderItem;

        //重置位置
        for (int i = 0; i < showItemList.Count; i++)
        {
            showItemList[i].transform.localPosition = showItemPos[i].Pos;
            showItemList[i].transform.localScale = showItemPos[i].Scale;

            
        }
        
         leftBorderItem.transform.localPosition = leftBorderPos.Pos;
        leftBorderItem.transform.localScale = leftBorderPos.Scale;
        rightBorderItem.transform.localPosition = rightBorderPos.Pos;
        rightBorderItem.transform.localScale = rightBorderPos.Scale;




        TweenReference tweenRef = dictTween[leftBorderItem];
        tweenRef.Panel.alpha = 0;
        tweenRef = dictTween[rightBorderItem];
        tweenRef.Panel.alpha = 0;

        

        isDragEnd = true;
        SetPanelDepth();
    }

    /// <summary>
    /// A slot left of the middle shifts items right, one right of it shifts them left, and the
    /// middle does nothing; each click moves exactly one slot, however far it is from the middle.
    /// </summary>
    void OnclickPanelItem(GameObject go)
    {
        if (!isDragEnd)
            return;

        // An object not found in showItemList leaves index 0, so it is handled like the leftmost
        // slot.
        int index = 0;
        for (int i = 0; i < showItemList.Count; i++)
        {
            if (go == showItemList[i])
            {
                index = i;
                break;
            }
        }
        // A fresh list is needed because, after init, tempshowItemList is the live showItemList
        // itself.
        if (index != middleItemIndex)
        {
            isDragEnd = false;
            tempLeftBorderItem = null;
            tempRightBorderItem = null;
            tempshowItemList = new List<GameObject>();
        }

        if (index < middleItemIndex)
        {
            //向右边
            leftFlankIndex--;
            SetConfigIndex(ref leftFlankIndex);
            middleFlankIndex--;
            SetConfigIndex(ref middleFlankIndex);
            rightFlankIndex--;
            SetConfigIndex(ref rightFlankIndex);
            
            // The left spare will grow in at slot 0, so it receives the data of the new leftmost
            // index before the tweens start.
            setDataCallBack(leftBorderItem, listConfig[leftFlankIndex]);
            TurnSide(1);

        }
        else if (index > middleItemIndex)
        {
            //向左边
            leftFlankIndex++;
            SetConfigIndex(ref leftFlankIndex);
            middleFlankIndex++;
            SetConfigIndex(ref middleFlankIndex);
            rightFlankIndex++;
            SetConfigIndex(ref rightFlankIndex);
          
            setDataCallBack(rightBorderItem, listConfig[rightFlankIndex]);
            TurnSide(-1);
        }
    }


    void DragPanelItem(GameObject go, Vector2 delta)
    {
        if (!isDragEnd)
            return;

        // After the first qualifying event starts a shift, further drag events are dropped by the
        // isDragEnd check until the shift ends.
        if (Mathf.Abs(delta.x) > 10)
        {
            isDragEnd = false;
            tempLeftBorderItem = null;
            tempRightBorderItem = null;
            tempshowItemList = new List<GameObject>();

            // Negative x moves content left: the indices advance and the right spare, entering on
            // the right, gets the new rightmost data; with 6 data items, rightFlankIndex 5 becomes
            // 6 and wraps to 0.
            if (delta.x < 0)
            {
                leftFlankIndex++;
                SetConfigIndex(ref leftFlankIndex);
                middleFlankIndex++;
                SetConfigIndex(ref middleFlankIndex);
                rightFlankIndex++;
                SetConfigIndex(ref rightFlankIndex);
            
                setDataCallBack(rightBorderItem, listConfig[rightFlankIndex]);
            }
            else
            {
                leftFlankIndex--;
                SetConfigIndex(ref leftFlankIndex);
                middleFlankIndex--;
                SetConfigIndex(ref middleFlankIndex);
                rightFlankIndex--;
                SetConfigIndex(ref rightFlankIndex);
          
                setDataCallBack(leftBorderItem, listConfig[leftFlankIndex]);
            }

            TurnSide(delta.x);
        }
    }


    /// <summary>
    /// Only the sign of moveDis matters. Slots are visited in ascending order, which the side
    /// handlers need so that their appends to tempshowItemList come out in slot order.
    /// </summary>
    void TurnSide(float moveDis)
    {
        for (int i = 0; i < showItemList.Count; i++)
        {
          
            tweenRef = dictTween[showItemList[i]];
            if (moveDis < 0)
            {
                LeftSideDrag(showItemList[i], tweenRef, i);
            }
            else
            {
                RightSideDrag(showItemList[i], tweenRef, i);
            }
        }
    }

    /// <summary>
    /// Moves one item a slot to the left. Slot 0 shrinks and fades to become the new left spare,
    /// and the unused old left spare becomes the new right spare. Every other item tweens to the
    /// previous slot's position and scale.
    /// </summary>
    void LeftSideDrag(GameObject go,TweenReference tweenRef, int index)
    {
        if (index == 0)
        {
            tweenRef.TweenScale.ResetToBeginning();
            tweenRef.TweenScale.from = showItemPos[index].Scale;
            tweenRef.TweenScale.to = Vector3.zero;
            tweenRef.TweenScale.PlayForward();

            tweenRef.TweenAlpha.ResetToBeginning();
            tweenRef.TweenAlpha.from = 1;
            tweenRef.TweenAlpha.to = 0;
            tweenRef.TweenAlpha.PlayForward();

            // Drops below its neighbours so the vanishing item draws behind them.
            tweenRef.Panel.depth -= 2;

            tempLeftBorderItem = go;
            tempRightBorderItem = leftBorderItem;
        }
        else
        {
            tweenRef.TweenPos.ResetToBeginning();
            tweenRef.TweenPos.from = showItemPos[index].Pos;
            tweenRef.TweenPos.to = showItemPos[index - 1].Pos;
            tweenRef.TweenPos.PlayForward();

            tweenRef.TweenScale.ResetToBeginning();
            tweenRef.TweenScale.from = showItemPos[index].Scale;
            tweenRef.TweenScale.to = showItemPos[index - 1].Scale;
            tweenRef.TweenScale.PlayForward();

            // Appended in visit order, so this item lands at index-1 in the new list.
            tempshowItemList.Add(go);

            if (index == showItemList.Count - 1)
            {

                TweenReference tempTweenRef = dictTween[rightBorderItem];
                // The old right spare does not travel: it appears at the last slot with zero scale
                // and grows to that slot's scale.
                rightBorderItem.transform.localPosition = showItemPos[showItemPos.Count - 1].Pos;
                rightBorderItem.transform.localScale = Vector3.zero;
                tempTweenRef.Panel.alpha = 1;
                tempTweenRef.TweenAlpha.from = 1;
                tempTweenRef.TweenAlpha.to = 1;

                tempTweenRef.TweenScale.ResetToBeginning();
                tempTweenRef.TweenScale.from = Vector3.zero;
                tempTweenRef.TweenScale.to = showItemPos[index].Scale;
                tempTweenRef.TweenScale.PlayForward();

                tempTweenRef.Panel.depth = minDepth;

                tempshowItemList.Add(rightBorderItem);
            }
        }

        //重置Depth
        if (index > 0)
        {
            // Items at or left of the middle move away from it and lose one depth, items right of
            // it move closer and gain one; with depths 105,106,107,106,105, the item in slot 3
            // moves to slot 2 and goes from 106 to 107.
            if (index <= middleItemIndex)
            {
                tweenRef.Panel.depth -= 1;

            }
            else
            {
                tweenRef.Panel.depth += 1;
            }
        }
    }


    /// <summary>
    /// Mirror of LeftSideDrag: the last slot's item shrinks and fades to become the new right
    /// spare, the old right spare becomes the new left spare, and the old left spare grows in at
    /// slot 0.
    /// </summary>
    void RightSideDrag(GameObject go,TweenReference tweenRef, int index)
    {
        if (index == showItemList.Count - 1)
        {
            tweenRef.TweenScale.ResetToBeginning();
            tweenRef.TweenScale.from = showItemPos[index].Scale;
            tweenRef.TweenScale.to = Vector3.zero;
            tweenRef.TweenScale.PlayForward();

            tweenRef.TweenAlpha.ResetToBeginning();
            tweenRef.TweenAlpha.from = 1;
            tweenRef.TweenAlpha.to = 0;
            tweenRef.TweenAlpha.PlayForward();

            tweenRef.Panel.depth -= 2;

  
            tempRightBorderItem = go;
            tempLeftBorderItem = rightBorderItem;
        }
        else
        {
            // The old left spare is appended before the slot 0 item, so every item in the new list
            // sits one index to the right of where it was.
            if (index == 0)
            {
                TweenReference tempTweenRef = dictTween[leftBorderItem];

                leftBorderItem.transform.localPosition = showItemPos[0].Pos;
                leftBorderItem.transform.localScale = Vector3.zero;
                tempTweenRef.Panel.alpha = 1;
                tempTweenRef.TweenAlpha.from = 1;
                tempTweenRef.TweenAlpha.to = 1;

                tempTweenRef.TweenScale.ResetToBeginning();
                tempTweenRef.TweenScale.from = Vector3.zero;
                tempTweenRef.TweenScale.to = showItemPos[index].Scale;
                tempTweenRef.TweenScale.PlayForward();

                tempTweenRef.Panel.depth = minDepth;

                tempshowItemList.Add(leftBorderItem);
            }

            tweenRef.TweenPos.ResetToBeginning();
            tweenRef.TweenPos.from = showItemPos[index].Pos;
            tweenRef.TweenPos.to = showItemPos[index + 1].Pos;
            tweenRef.TweenPos.PlayForward();

            tweenRef.TweenScale.ResetToBeginning();
            tweenRef.TweenScale.from = showItemPos[index].Scale;
            tweenRef.TweenScale.to = showItemPos[index + 1].Scale;
            tweenRef.TweenScale.PlayForward();

            tempshowItemList.Add(go);
        }

        //重置Depth
        if (index < showItemList.Count - 1)
        {
            // Items at or right of the middle move away from it and lose one depth, items left of
            // it move closer and gain one; in slots 105,106,107,106,105, slot 1 at 106 becomes 107
            // in slot 2.
            if (index >= middleItemIndex)
            {
                tweenRef.Panel.depth -= 1;
            }
            else
            {
                tweenRef.Panel.depth += 1;
            }
        }
    }

    /// <summary>
    /// Attached to every item's position tween, so it fires several times per shift: the first call
    /// commits and reports, and later calls stop at the isDragEnd check. Spares only play scale
    /// tweens, so the commit always comes from a moving visible item.
    /// </summary>
    void InvokeNextDrag()
    {
        if (isDragEnd)
            return;

        ResetItem();
        isDragEnd = true;

        finishCallBack(showItemList[middleItemIndex], listConfig[middleFlankIndex]);
    }

    

    #region 初始化

    /// <summary>
    /// 初始化拖拽面板
    /// </summary>
    void InitDragItem()
    {
        itemCount = dragPanelTrans.childCount;
        for (int i = 0; i < dragPanel.transform.childCount; i++)
        {
            tempGameobject = dragPanelTrans.GetChild(i).gameObject;
            allItemList.Add(tempGameobject);

            UIEventListener.Get(tempGameobject).onDrag = DragPanelItem;
            UIEventListener.Get(tempGameobject).onClick = OnclickPanelItem;

            dictTween.Add(tempGameobject, new TweenReference(tempGameobject, duration));

            // Child 0 and the last child become the spares, with their laid-out position and scale
            // kept for parking; children in between become visible slots.
            if (i == 0)
            {
                leftBorderItem = tempGameobject;
                leftBorderPos = new ItemTransConfig(leftBorderItem.transform.localPosition, leftBorderItem.transform.localScale);
            }
            else if (i == itemCount - 1)
            {
                rightBorderItem = tempGameobject;
                rightBorderPos = new ItemTransConfig(tempGameobject.transform.localPosition, tempGameobject.transform.localScale);          
            }
            else
            {
                showItemList.Add(tempGameobject);
                tempTrans = tempGameobject.transform;
                showItemPos.Add(new ItemTransConfig(tempTrans.localPosition,tempTrans.localScale));
                showItemDepth.Add(0);
            }
        }

        // The temporary fields start equal to the live ones, so ResetDragItem and ResetItem work
        // before any shift.
        tempshowItemList = showItemList;
        tempLeftBorderItem = leftBorderItem;
        tempRightBorderItem = rightBorderItem;

        for (int i = 0; i < allItemList.Count; i++)
        {
            TweenReference tempRef = dictTween[allItemList[i]];
            EventDelegate.Add(tempRef.TweenPos.onFinished, InvokeNextDrag);
        }

        int tempItemCount = showItemList.Count;
        // Example: 5 visible slots give itemCount 3 and middle index 2; 4 slots give itemCount 2
        // and middle index 1.
        itemCount = tempItemCount / 2 + tempItemCount % 2;
        middleItemIndex = itemCount - 1;



        TweenReference tweenRef = dictTween[leftBorderItem];
        tweenRef.Panel.alpha = 0;
        tweenRef = dictTween[rightBorderItem];
        tweenRef.Panel.alpha = 0;

        leftBorderDepth = minDepth;
        rightBorderDepth = minDepth;

        

        // Depths rise by one up to the middle and fall by one after it: 5 slots give
        // 105,106,107,106,105 and 4 give 105,106,105,104.
        int currDepth = minDepth;
        for (int i = 0; i < showItemDepth.Count; i++)
        {
            if (i < middleItemIndex)
            {
                showItemDepth[i] = currDepth;
                currDepth++;
            }
            else if (i >= middleItemIndex)
            {
                showItemDepth[i] = currDepth;
                currDepth--;
            }
        }

        SetPanelDepth();
    }


    /// <summary>
    /// 放中间数据
    /// </summary>
    /// <param name="middleIndex"></param>
    Dictionary<GameObject, object> GetShowConfigList(int middleIndex)
    {
        Dictionary<GameObject, object> dictDisplay = new Dictionary<GameObject, object>();

        // Walks outward from the middle slot and middleIndex in step, pairing slot middle-k with
        // data middleIndex-k and slot middle+k with middleIndex+k; with 5 slots, 6 data items and
        // middleIndex 0, slots 0..4 get data 4,5,0,1,2.
        int leftIndex = middleIndex;
        int leftItemIndex = middleItemIndex;
        int rightIndex = middleIndex;
        int rightItemIndex = middleItemIndex;

        for (int i = 0; i < itemCount; i++)
        {
            if (i == 0)
            {
                dictDisplay.Add(showItemList[middleItemIndex], listConfig[middleIndex]);
            }
            else
            {
                dictDisplay.Add(showItemList[leftItemIndex], listConfig[leftIndex]);
                dictDisplay.Add(showItemList[rightItemIndex], listConfig[rightIndex]);
            }
            if (i < itemCount - 1)
            {
                leftIndex--;
                SetConfigIndex(ref leftIndex);
                leftItemIndex--;
                rightIndex++;
                SetConfigIndex(ref rightIndex);
                rightItemIndex++;
            }

        }

        // With an even count the rightmost slot lies one step beyond the last pair.
        if (showItemList.Count % 2 == 0)
        {
            rightIndex++;
            SetConfigIndex(ref rightIndex);
            dictDisplay.Add(showItemList[showItemList.Count - 1], listConfig[rightIndex]);
        }

        // After the walk, leftIndex and rightIndex are the data indices of the outermost slots;
        // shifts move them from here one step at a time.
        leftFlankIndex = leftIndex;
        rightFlankIndex = rightIndex;
        middleFlankIndex = middleIndex;

        return dictDisplay;
    }

    /// <summary>
    /// 重置深度
    /// </summary>
    void SetPanelDepth()
    {
        int tmpIndex;

        // Spares go back to minDepth and each visible item takes its slot's stored depth,
        // replacing the step-by-step changes that shifts make.
        TweenReference tweenRef = dictTween[leftBorderItem];
        tweenRef.Panel.depth = minDepth;

        tweenRef = dictTween[rightBorderItem];
        tweenRef.Panel.depth = minDepth;

        for (tmpIndex = 0; tmpIndex < showItemList.Count; tmpIndex++)
        {
            tweenRef = dictTween[showItemList[tmpIndex]];
            tweenRef.Panel.depth = showItemDepth[tmpIndex];
        }

    }

    /// <summary>
    /// 将左右索引重置在0~listConfig.Count-1范围内
    /// </summary>
    void SetConfigIndex(ref int index)
    {
        // Wraps by one position only: -1 becomes the last index and Count becomes 0, which is
        // enough because every caller moves an index by a single step.
        if (index < 0)
        {
            index = listConfig.Count - 1;
        }
        else if (index > listConfig.Count - 1)
        {
            index = 0;
        }
    }

    /// <summary>
    /// Commits the arrangement built during a shift: the new spares are parked at the stored border
    /// positions and hidden, and the rebuilt slot list replaces the live one; scale and depth stay
    /// as the shift left them.
    /// </summary>
    void ResetItem()
    {
        leftBorderItem = tempLeftBorderItem;
        leftBorderItem.transform.localPosition = leftBorderPos.Pos;
        rightBorderItem = tempRightBorderItem;
        rightBorderItem.transform.localPosition = rightBorderPos.Pos;

        leftBorderItem.GetComponent<UIPanel>().alpha = 0;
        rightBorderItem.GetComponent<UIPanel>().alpha = 0;
        showItemList = tempshowItemList;
    }
    #endregion
}
