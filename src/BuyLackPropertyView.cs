/*
 * Popup that lists the resources the player lacks and shows their combined diamond price. Pressing
 * Buy either sends a building request or runs a callback. SetBuildRef and SetInfo each reset the
 * total, store their inputs, call ShowInfo and rebind the Buy button, so whichever was called last
 * decides what Buy does. ShowInfo takes entries from the pool, and SetItemInfo fills each one,
 * records it in objList and adds its price. Dormancy returns them all to the pool.
 */
using System;
using System.Collections.Generic;
using Dragon;
using UnityEngine;

[UI(Layer = UILayer.Pupop, CommandType = typeof(BuyLackPropertyViewCommand))]
public class BuyLackPropertyView : View
{
    private UIButton mBtnBack;
    private UIButton mBtnBuy;

    private UILabel mLabJewelNum;
    private UILabel mLabTitle;

    private UIScrollView mScrollView;
    private UIGrid mGrid;

    private Transform mContarner;

    private GameObject mPropertyItem;

    private BuildRequestCommand type;
    private int areaId;
    private BuildingConfig buildingConfig;

    private List<Item> mPropertyList;
    private Item mItem;
    private int costDiamond;

    /// <summary>
    /// Every pooled entry shown since the last Dormancy, which hands them back to the pool.
    /// </summary>
    private List<GameObject> objList;

    private Action mAction;


    protected override void Start()
    {
        objList = new List<GameObject>();

        mBtnBack = GetChild<UIButton>("Btn_Back");
        mBtnBuy = GetChild<UIButton>("Btn_Buy");
        mLabJewelNum = GetChild<UILabel>("Lab_JewelNum");
        mLabTitle = GetChild<UILabel>("Lab_Show");

        mScrollView = GetChild<UIScrollView>("UIScrollView");
        mGrid = GetChild<UIGrid>("UIGrid");

        mContarner = GetChild<UIWidget>("Container_propertys").transform;

        // Template for the entries. It is kept hidden and only copied through the pool.
        mPropertyItem = mScrollView.transform.FindChild("PropertyItem").gameObject;
        mPropertyItem.SetActive(false);

        UIEventListener.Get(mBtnBack.gameObject).onClick = OnClickBack;
    }

    protected override void Enable()
    {
        base.Enable();
    }

    protected override void Dormancy()
    {
        int size = objList.Count;
        for (int i = 0; i < size; i++)
        {
            PoolManager.Instance.PoolGo(objList[i]);
        }
        objList.Clear();

        base.Dormancy();
    }

    public void SetBuildRef(BuildRequestCommand type, int areaId, BuildingConfig config, List<Item> propertys, Item item)
    {
        // Reset first because SetItemInfo adds each entry's price onto it.
        costDiamond = 0;

        this.type = type;
        this.areaId = areaId;
        buildingConfig = config;
        mPropertyList = propertys;
        mItem = item;

        ShowInfo();

        UIEventListener.Get(mBtnBuy.gameObject).onClick = OnClickBuy;
    }


    public void SetInfo(List<Item> propertys, Action action1)
    {
        // Unlike SetBuildRef, this leaves the request type, area and config fields untouched.
        costDiamond = 0;

        mPropertyList = propertys;
        mAction = action1;

        ShowInfo();

        UIEventListener.Get(mBtnBuy.gameObject).onClick = OnClickConfirm;
    }

    private void ShowInfo()
    {
        mLabTitle.text = LanguageManager.Instance.GetLanguage("BuyLackProperty");

        GameObject go;
        int count = mPropertyList.Count;
        if (count > 0)
        {
            // One or two entries sit in the fixed container. Three or more go into the scrolling
            // grid.
            if (count < 3)
            {
                for (int i = 0; i < count; i++)
                {
                    go = PoolManager.Instance.GetGo(mPropertyItem, mContarner);
                    go.transform.localPosition = Vector3.zero;
                    SetItemInfo(go, mPropertyList[i]);
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    go = PoolManager.Instance.GetGo(mPropertyItem, mGrid.transform);
                    mGrid.AddChild(go.transform);
                    SetItemInfo(go, mPropertyList[i]);
                }
            }
        }

        // Two entries are spread to x = -80 and 80. A single entry stays at the origin.
        if (objList.Count == 2)
        {
            objList[0].transform.localPosition = new Vector3(-80, 0, 0);
            objList[1].transform.localPosition = new Vector3(80, 0, 0);
        }

        mLabJewelNum.text = costDiamond.ToString();
    }

    private void SetItemInfo(GameObject obj, Item property, ItemData itemData = null)
    {
        objList.Add(obj);

        UILabel lab = obj.transform.GetComponentInChildren<UILabel>();
        UISprite sp = obj.transform.FindChild("Spr_icon").GetComponent<UISprite>();

        // A null property is still added to objList, but it keeps the template's text and icon and
        // adds nothing to the total.
        if (property != null)
        {
            eProperty type = (eProperty)property.item_id;
            lab.text = MathUtil.ResourceCountConversion(property.item_num);
            sp.spriteName = LanguageManager.Instance.GetPropertyIcon(property.item_id);
            // Each entry adds its diamond equivalent from MathUtil.QuickResToDiamond to the total
            // shown next to Buy.
            costDiamond += MathUtil.QuickResToDiamond(type, property.item_num);
        }
    }

    private void OnClickBuy(GameObject go)
    {
        // The request is sent only if MathUtil.CheckUpDiamond accepts the total. The view closes
        // either way.
        if (IsCurrency())
        {
            Client.Instance.ClientSender.BuildReferrenceSend((int)type, buildingConfig.buildingType, areaId, mItem, (int)eBUildingReferrenceType.Building);
        }
        UIManager.Instance.HideView<BuyLackPropertyView>("BuyLackPropertyView");
    }


    private void OnClickConfirm(GameObject go)
    {
        if (mAction != null)
        {
            mAction();
            // Cleared after one call so a second click cannot run the callback again.
            mAction = null;
        }

        UIManager.Instance.HideView<BuyLackPropertyView>("BuyLackPropertyView");
    }

    private bool IsCurrency()
    {
        return MathUtil.CheckUpDiamond(costDiamond);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<BuyLackPropertyView>("BuyLackPropertyView");
    }
}
