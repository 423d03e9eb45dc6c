/*
 * A four-page shop where each page is a table under a centring grid and each page has a toggle.
 * Awake finds the pieces, wires the toggles and centring, and builds a UIGoodsItem for every good
 * whose shop value is at most 403. Each item goes into the table for its shop type. Centring on a
 * page turns on its toggle, and turning on a toggle scrolls that page to the centre, so the two
 * stay in step.
 */
using System.Collections.Generic;
using UnityEngine;


public class UIShopPanel : MonoBehaviour {

    /// <summary>
    /// Init replaces these arrays with the found components; the code expects at least four toggles
    /// and tables, in page order.
    /// </summary>
    private UIToggle[] mToggles = new UIToggle[4];
    private GameObject[] mGridChildsGo = new GameObject[4];

    private UICenterOnChild center;
    private UIPanel panel;

    private UITable[] mTables = new UITable[4];

    GameObject mGoodsItemGo;

    List<GoodsData> mGoodsDatas = new List<GoodsData>();

    List<GoodsConfig> mGoodsCfgs;

    void Awake()
    {
        Init();
        RegisterEvent();
        CreatorGoods();
    }
    public void OnEnable()
    {
        // After a 0.05 second delay the panel returns to the first page.
        Invoke("ResetToggle", 0.05f);
    }


    /// <summary>
    /// 初始化对应组建
    /// </summary>
    void Init()
    {
        mToggles = transform.GetComponentsInChildren<UIToggle>();
        panel = transform.FindChild("UIScrollView").GetComponent<UIPanel>();
        center = panel.transform.FindChild("UIGrid").GetComponent<UICenterOnChild>();
        for (int i = 0; i < mGridChildsGo.Length; i++)
        {
            mGridChildsGo[i] = center.transform.GetChild(i).gameObject;
        }

        mTables = center.gameObject.GetComponentsInChildren<UITable>();
        mGoodsItemGo = transform.FindChild("GoodsItem").gameObject;
    }
    /// <summary>
    /// 创建物品
    /// </summary>
    void CreatorGoods()
    {
        mGoodsCfgs = new List<GoodsConfig>(ConfigManager.Instance.GetConfigs<GoodsConfig>().Values);

        for (int i = 0; i < mGoodsCfgs.Count; i++)
        {
            if (mGoodsCfgs[i].shop <= 403)
            {
                GoodsData mGoodsData = new GoodsData(mGoodsCfgs[i]);
                mGoodsDatas.Add(mGoodsData);
            }
        }

        for (int i = 0; i < mGoodsDatas.Count; i++)
        {
            GameObject mGo = Instantiate(mGoodsItemGo) as GameObject;
            // ShopType minus 400 gives the page and table index: a ShopType of 402 goes into table
            // 2.
            mGo.AddComponent<UIGoodsItem>().ShowInfo(mGoodsDatas[i], (int)mGoodsDatas[i].ShopType - 400, this);
            mGo.transform.parent = mTables[(int)mGoodsDatas[i].ShopType - 400].transform;
            mGo.transform.localScale = Vector3.one;
        }

        for (int i = 0; i < 4; i++)
        {
            mTables[i].Reposition();
        }
    }
    /// <summary>
    /// 添加事件 
    /// </summary>
    void RegisterEvent()
    {
        for (int i = 0; i < 4; i++)
        {
            EventDelegate.Add(mToggles[i].onChange, OnToggleChange);
        }
        center.onCenter += OnCenterChange;
    }

    //中心物体发生改变(滚动)
    void OnCenterChange(GameObject centeredObject)
    {
        for (int i = 0; i < 4; i++)
        {
            if (centeredObject == mGridChildsGo[i])
            {
                // Setting the toggle raises OnToggleChange, which centres on the same page.
                mToggles[i].value = true;
            }
        }
    }

    void OnToggleChange()
    {
        //初始化位置
        for (int i = 0; i < 4; i++)
        {
            // Every page's scroll view is reset, not only the chosen one.
            mTables[i].GetComponentInParent<UIScrollView>().ResetPosition();
            if (mToggles[i].value)
            {
                if (center != null)
                {
                    if (center.enabled)
                    {
                        center.CenterOn(mGridChildsGo[i].transform);
                    }
                }
                else if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
                {
                    UIScrollView ScrollView = panel.GetComponent<UIScrollView>();

                    // Without a centring component, the panel springs so that the page's position
                    // lands at the panel origin, keeping the current x when horizontal movement is
                    // not allowed.
                    Vector3 constraint = -panel.cachedTransform.InverseTransformPoint(mGridChildsGo[i].transform.position);

                    if (!ScrollView.canMoveHorizontally)
                    {
                        constraint.x = panel.cachedTransform.localPosition.x;
                    }


                    SpringPanel.Begin(panel.cachedGameObject, constraint, 6f);
                }
            }
        }

    }

    /// <summary>
    /// 恢复到道具界面
    /// </summary>
    public void ResetToggle()
    {
        CancelInvoke("ResetToggle");
        if (gameObject.activeSelf)
            mToggles[0].value = true;
    }
    /// <summary>
    /// 页面切换
    /// </summary>
    /// <param name="index"></param>
    public void ChangePage(int index)
    {
        // The page is clamped to 0 through 3, so a drag past either end stays on the end page.
        index = Mathf.Clamp(index, 0, 3);

        mToggles[index].value = true;
    }
}
