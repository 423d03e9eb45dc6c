/*
 * Shows the player's prop items as a grid of rows of five cells inside a scrolling table, next to
 * a shop tab and the diamond count. Start caches the widgets and attaches UIPropBarItem and
 * UIPropItem to the row and cell templates, so every clone carries them. It then wires the back
 * button and both tabs, and builds the sub-panels and the first grid. UpdataBackPack refreshes
 * that same grid in place, reusing filled cells and adding or trimming rows; it runs on each
 * Enable and whenever the backpack tab is switched back on. The compound panel and the use-result
 * tip are child panels that callers open through the public Popup methods.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 背包界面
/// </summary>
[UIAttribute(Layer = UILayer.Secondary, CommandType = typeof(BackPackViewCommand))]
public class BackPackView : View
{
    private UIButton mBtn_Back;
    private UITable mTable;                         //item列表
    private UIScrollView mScrollView;
    private UILabel mLabShowDiamond;                //显示红钻
    private UILabel mLabTitle;
    /// <summary>
    /// Index 0 is the backpack tab and index 1 the shop tab; Enable and OnToggleChange rely on this
    /// order.
    /// </summary>
    private UIToggle[] mToggles = new UIToggle[2];

    private GameObject mPropBarItem;                //每行
    private GameObject mPropItem;                   //每项
    private List<Transform> mPropBarList;           //存储生成的每行Transform
    /// <summary>
    /// Row objects in creation order; the last entry is the one removed when fewer rows are needed.
    /// </summary>
    private List<GameObject> mPropBarGoList = new List<GameObject>();
    private List<ItemData> mPropList;               //存储道具数据信息
    /// <summary>
    /// Cell components in fill order, so index n is the cell showing mPropList[n]; UpdataBackPack
    /// reuses them by that index.
    /// </summary>
    private List<UIPropItem> mpropGoList = new List<UIPropItem>();//存储生成的每项道具信息

    private GameObject mShopPanelGo;                //商城界面
    private GameObject mCompoundPanelGo;            //合成物品界面
    private UICompoundItemPanel mCompoundPanel;     //合成界面脚本
    private ItemData mSelectItemData;               //合成物品界面选择的道具
    private GameObject mHandleWinTipGo;
    private UIHandleWinTip mHandleWinTip;

    /// <summary>
    /// Set by Enable when switching the backpack tab on will raise OnToggleChange, so that handler
    /// skips the refresh Enable has just done.
    /// </summary>
    private bool IsUpdata;
    protected override void Start()
    {
        mBtn_Back = GetChild<UIButton>("Btn_Back");
        mTable = GetChild<UITable>("UITable");
        mScrollView = GetChild<UIScrollView>("BackPackScrollView");
        mLabShowDiamond = GetChild<UISprite>("Spr_Diamond").transform.GetComponentInChildren<UILabel>();

        mToggles[0] = GetChild<UIToggle>("Tog_BackPack");
        mToggles[1] = GetChild<UIToggle>("Tog_Shop");
        mLabTitle = GetChild<UISprite>("Spr_Title").GetComponentInChildren<UILabel>();

        mPropBarItem = GetChild<UISprite>("PropBarItem").gameObject;
        // Added to the template before any clone is made, so each row and item instantiated from
        // it carries the component.
        mPropBarItem.AddComponent<UIPropBarItem>();
        mPropItem = GetChild<UISprite>("PropItem").gameObject;
        mPropItem.AddComponent<UIPropItem>();

        UIEventListener.Get(mBtn_Back.gameObject).onClick += OnClickBack;

        for (int i = 0; i < mToggles.Length; i++)
        {
            EventDelegate.Add(mToggles[i].onChange, OnToggleChange);
        }

        InitGetPanel();

        InitBackPack();
    }

    protected override void Enable()
    {
        // Refresh first, then reset the scroll so the grid starts at the top with its new size.
        UpdataBackPack();
        mScrollView.ResetPosition();
        // When the backpack tab is off, switching it on below raises OnToggleChange, and IsUpdata
        // being true makes that call skip the refresh done just above.
        IsUpdata = !mToggles[0].value;
        mToggles[0].value = true;
        base.Enable();
    }

    protected override void Dormancy()
    {
        TweenData.Instance.TweenPlayReverse();
        base.Dormancy();
    }

    #region initInfo
    void InitGetPanel()
    {
        mShopPanelGo = GetChild<UIAnchor>("Center").transform.FindChild("ShopPanel").gameObject;
        mShopPanelGo.AddComponent<UIShopPanel>();

        mCompoundPanelGo = GetChild<UIPanel>("CompoundItemPanel").gameObject;
        mCompoundPanel = mCompoundPanelGo.AddComponent<UICompoundItemPanel>();
        // Both sub-panels stay hidden until PopupCompoundPanelAndSetItem or PopupHandleWin shows
        // them.
        mCompoundPanelGo.SetActive(false);

        mHandleWinTipGo = GetChild<UIPanel>("HandleWinTip").gameObject;
        mHandleWinTip = mHandleWinTipGo.AddComponent<UIHandleWinTip>();
        mHandleWinTipGo.SetActive(false);
    }

    //初始化背包
    void InitBackPack()
    {
        //显示带土和钻石
        InitShowInfo();

        //获取道具列表
        GetPropList();

        //初始化生成每行
        InitPropBar();

        //初始化道具
        InitPropItem();
    }
    /// <summary>
    /// 显示带土和钻石
    /// </summary>
    public void InitShowInfo()
    {
        mLabShowDiamond.text = MathUtil.ResourceCountConversion(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
    }
    #endregion
    #region Update item
    /// <summary>
    /// 处理使用道具后数量改变，不足一行，则删除最后一个道具item
    /// </summary>
    public void DeleteItem()
    {
        int propCount = mpropGoList.Count;//数量
        // Removes only the last entry of the component list and its object; rows and mPropList are
        // not touched here.
        GameObject.Destroy(mpropGoList[propCount - 1].gameObject);
        mpropGoList.RemoveAt(propCount - 1);
    }
    /// <summary>
    /// 刷新背包
    /// </summary>
    public void UpdataBackPack()
    {
        GetPropList();
        // Row count needed for the fresh list; it never drops below 8, see ItemBarCount.
        int barCount = ItemBarCount();

        //如果此时需要的行数大于存储的行数，生成新的行
        if (barCount > mPropBarGoList.Count)
        {
            // Adds exactly the missing rows and repositions the table after each one so the new
            // row is laid out below the others.
            for (int i = 0; i < barCount - mPropBarList.Count; i++)
            {
                GameObject propGo = NGUITools.AddChild(mTable.gameObject, mPropBarItem);
                mPropBarGoList.Add(propGo);
                mTable.Reposition();
            }
            // Re-read the children so the fill loop below also walks the new rows.
            mPropBarList = mTable.GetChildList();
        }

        int propCount = 0;
        foreach (var p in mPropBarList)
        {
            // Cells are named Cell1 to Cell5, so item n sits in row n/5, cell n%5+1; for example,
            // item 7 goes to the second row's Cell3.
            for (int j = 0; j < 5; j++)
            {
                if (propCount < mPropList.Count)
                {
                    //获取Cell
                    Transform cell = p.FindChild("Cell" + (j + 1));

                    // A cell that already has a child was filled earlier, so the component at the
                    // same index in mpropGoList is re-initialised with the new data instead of a
                    // new clone being made.
                    if (cell.childCount > 0)
                    {
                        mpropGoList[propCount].Init(mPropList[propCount], p.gameObject);
                    }
                    else
                    {
                        //生成PropItem
                        GameObject obj = GameObject.Instantiate(mPropItem) as GameObject;
                        // Parent first, then zero the local position and use unit scale, so the
                        // clone sits centred in its cell.
                        obj.transform.parent = cell;
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localScale = Vector3.one;
                        UIPropItem uiPropItem = obj.GetComponent<UIPropItem>();
                        uiPropItem.Init(mPropList[propCount], p.gameObject);
                        mpropGoList.Add(uiPropItem);
                    }
                }
                else
                {
                    break;
                }
                propCount++;
            }
            // Stop once every item has a cell; the remaining empty rows are left as they are.
            if (propCount >= mPropList.Count)
            {
                Debug.Log("道具更新完成");
                break;
            }

        }

        //如果此时需要的行数小于存储行数
        if (barCount < mPropBarGoList.Count)
        {
            // Only the last row is removed per call; with the 8-row minimum this happens only
            // after the list has held more than 40 items.
            int mCount = mPropBarGoList.Count;
            // The row's TweenScale object is taken out of the shared TweenData list before the row
            // is destroyed, so that list holds no reference to it.
            TweenData.Instance.mTweens.Remove(mPropBarGoList[mCount - 1].transform.GetComponentInChildren<TweenScale>(true).gameObject);
            GameObject.Destroy(mPropBarGoList[mCount - 1]);
            mTable.Reposition();
            mPropBarGoList.RemoveAt(mCount - 1);
            mPropBarList = mTable.GetChildList();
        }
    }

    #endregion
    //获取道具类物品
    void GetPropList()
    {
        mPropList = DatabaseManager.ItemDatabase.GetPropList();
    }
    /// <summary>
    /// 计算出需要行数
    /// </summary>
    int ItemBarCount()
    {
        int barCount;
        // Up to 40 items the grid keeps 8 rows of 5 cells; beyond that it rounds up, e.g. 43 items
        // give 43/5+1 = 9 rows and 45 give exactly 9.
        if (mPropList.Count <= 40)
        {
            barCount = 8;
        }
        else if (mPropList.Count % 5 != 0)
        {
            barCount = mPropList.Count / 5 + 1;
        }
        else
        {
            barCount = mPropList.Count / 5;
        }

        return barCount;
    }
    /// <summary>
    /// 初始化生成效果物品Item
    /// </summary>
    void InitPropBar()
    {
        int barCount = ItemBarCount();

        ///生成效果物品Item
        for (int i = 0; i < barCount; i++)
        {
            GameObject propGo = NGUITools.AddChild(mTable.gameObject, mPropBarItem);
            mPropBarGoList.Add(propGo);
            mTable.Reposition();
        }
        mPropBarList = mTable.GetChildList();
    }
    /// <summary>
    /// 初始化生成所有propItem
    /// </summary>
    void InitPropItem()
    {
        int propCount = 0;
        // Same row-by-row fill as UpdataBackPack, but every cell is empty here, so each item gets
        // a new clone.
        foreach (var p in mPropBarList)
        {
            for (int j = 0; j < 5; j++)
            {
                if (propCount < mPropList.Count)
                {
                    GameObject obj = GameObject.Instantiate(mPropItem) as GameObject;
                    obj.transform.parent = p.FindChild("Cell" + (j + 1));
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                    UIPropItem uiPropItem = obj.GetComponent<UIPropItem>();
                    uiPropItem.Init(mPropList[propCount], p.gameObject);
                    mpropGoList.Add(uiPropItem);
                }
                else
                {
                    Debug.Log("道具初始化完成");
                    break;
                }
                propCount++;
            }
            if (propCount >= mPropList.Count)
            {
                break;
            }
        }
    }

    //点击返回
    void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<BackPackView>("BackPackView");
    }
    void OnToggleChange()
    {
        for (int i = 0; i < mToggles.Length; i++)
        {
            // Every tab gets the unselected sprite first, then the selected tab is given its own
            // sprite.
            mToggles[i].GetComponent<UISprite>().spriteName = "Spr_tab2down";
            if (mToggles[i].value)
            {
                mToggles[i].GetComponent<UISprite>().spriteName = "xxxxxxx";
            }
        }
        if (mToggles[0].value)
        {
            mLabTitle.text = LanguageManager.Instance.GetLanguage("ITEM");
            // IsUpdata is used once: it clears itself and skips the refresh, so any later switch
            // back to this tab refreshes the grid.
            if (IsUpdata)
            {
                IsUpdata = false;
            }
            else
            {
                UpdataBackPack();
                mScrollView.ResetPosition();
            }
        }
        else if (mToggles[1].value)
        {
            mLabTitle.text = LanguageManager.Instance.GetLanguage("SHOP");
        }

    }

    /// <summary>
    /// 弹出合成界面并赋值
    /// </summary>
    /// <param name="itemData"></param>
    public void PopupCompoundPanelAndSetItem(ItemData itemData)
    {
        mSelectItemData = itemData;
        // Activating the panel before GetSelectItem makes sure its Awake-time Init has run, so the
        // widget fields it uses are set.
        mCompoundPanelGo.SetActive(true);
        mCompoundPanel.GetSelectItem(itemData);
    }

    /// <summary>
    /// 合成成功提示
    /// </summary>
    public void CompoundWin()
    {
        mCompoundPanel.CompoundWin();
    }

    /// <summary>
    /// 使用道具弹出提示界面
    /// </summary>
    public void PopupHandleWin(string icon, string des)
    {
        mHandleWinTipGo.SetActive(true);
        mHandleWinTip.TipAndShowInfo(icon, des);
    }
}
