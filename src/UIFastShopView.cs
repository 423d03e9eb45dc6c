/*
 * Two popup views for spending diamonds. FastShopView lists the goods of one fast-shop type. Start
 * loads every goods config whose shop value is at least 410, once. OpenShop then sets the type,
 * the amount needed and an optional building context, works out what the player has and lacks,
 * starts a one-second countdown for the timed types and fills a pooled grid. Closing returns the
 * rows to the pool and, if a building was given, forwards it by notification. UIBuyGoodsView picks
 * a quantity of one good by slider, text input or buttons, clamped to what the diamonds cover, and
 * sends the purchase.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 快捷購買
/// </summary>
[UIAttribute(Layer = UILayer.Pupop, CommandType = typeof(FastShopViewCommand))]
public class FastShopView : View
{
    UIButton mBtnBack;
    UILabel mLabShowDiamond;
    UILabel mLabTitle;
    UILabel mLabDiamond;
    UILabel mLabShow1;
    UILabel mLabShow2;
    UIScrollView mScrollView;
    UIGrid mGrid;
    GameObject FastShopItem;

    eShopType shopType;
    /// <summary>
    /// Needed minus owned, never negative; when it is zero, resource shops list no good.
    /// </summary>
    int lackNumber;
    int myHaveNumber;
    int needSumNumber;
    int mianZhanTime;
    int zhenChaTime;
    int VIPTime;
    /// <summary>
    /// Built once in Start and reused by every OpenShop; ShowItem overwrites lackNumber and Expend
    /// on these shared objects.
    /// </summary>
    List<GoodsData> mGoodsDatas = new List<GoodsData>();
    List<GoodsConfig> mGoodsCfgs;
    BuildingConfig mBuildingCfg;
    BuildingData mBuildingData;

    protected override void Start()
    {
        Init();
        GetGoodsDataList();
        base.Start();
    }
    protected override void Enable()
    {
        mLabShowDiamond.text = MathUtil.ResourceCountConversion(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        base.Enable();
    }
    protected override void Dormancy()
    {
        ClearData();
        // The building data and config passed to OpenShop are sent back on close and then cleared,
        // so a later close without them sends nothing.
        if (mBuildingData != null)
        {
            UIManager.Instance.SendNotification("BuildSelect_levelUp", mBuildingData);
            mBuildingData = null;
        }
        if (mBuildingCfg != null)
        {
            UIManager.Instance.SendNotification("BuildSelect_construc_sec", mBuildingCfg);
            mBuildingCfg = null;
        }
        base.Dormancy();
    }

    void Init()
    {
        mBtnBack = GetChild<UIButton>("Btn_Back");
        mLabShowDiamond = GetChild<UILabel>("Lab_Diamond");
        mLabTitle = GetChild<UILabel>("Lab_Title");
        mLabDiamond = GetChild<UILabel>("Lab_Diamond");
        mLabShow1 = GetChild<UILabel>("Lab_Show1");
        mLabShow2 = GetChild<UILabel>("Lab_Show2");
        mLabShow2.gameObject.SetActive(false);
        mScrollView = GetChild<UIScrollView>("UIScrollView");
        mGrid = GetChild<UIGrid>("UIGrid");
        FastShopItem = mScrollView.transform.FindChild("FastShopItem").gameObject;
        FastShopItem.AddComponent<UIFastShopItem>();
        FastShopItem.SetActive(false);

        UIEventListener.Get(mBtnBack.gameObject).onClick += OnClickBack;
    }

    void GetGoodsDataList()
    {
        mGoodsCfgs = new List<GoodsConfig>(ConfigManager.Instance.GetConfigs<GoodsConfig>().Values);
        for (int i = 0; i < mGoodsCfgs.Count; i++)
        {
            // Only goods with a shop value of 410 or more are kept; ShowItem later picks among
            // them by ShopType.
            if (mGoodsCfgs[i].shop >= 410)
            {
                GoodsData mGoodsData = new GoodsData(mGoodsCfgs[i], 0);
                mGoodsDatas.Add(mGoodsData);
            }
        }
    }

    /// <summary>
    /// Needs Start to have run, since it writes to the labels and reads the goods list that Start
    /// sets up.
    /// </summary>
    public void OpenShop(eShopType type, int needSumNumber, BuildingConfig cfg, BuildingData data)
    {
        this.shopType = type;
        this.needSumNumber = needSumNumber;
        this.mBuildingCfg = cfg;
        this.mBuildingData = data;
        GetMyNumberOrTime();
        UpdataTimeShow();
        ShowInfo();
    }
    /// <summary>
    ///  更新商品列表
    /// </summary>
    public void UpdataShop()
    {
        // Recomputes the diamond label and the owned and lacking amounts, returns the old rows to
        // the pool and builds them again.
        mLabShowDiamond.text = MathUtil.ResourceCountConversion(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        GetMyNumberOrTime();
        UpdataTimeShow();
        ClearData();
        ShowItem();

    }
    void ShowInfo()
    {
        mLabTitle.text = GetShopName(shopType);
        ShowItem();
    }
    /// <summary>
    /// The shop's goods, each after the player's own stock of its item (to use). A resource shop's
    /// good sells just what is lacking, at that amount's diamond price: with nothing lacking, nothing.
    /// </summary>
    void ShowItem()
    {
        for (int i = 0; i < mGoodsDatas.Count; i++)
        {
            GoodsData good = mGoodsDatas[i];
            // Goods of other shop types are skipped; each remaining good can add two rows, with
            // the player's own item first when the database holds it.
            if (good.ShopType != shopType)
            {
                continue;
            }
            ItemData item = DatabaseManager.ItemDatabase.GetItem(good.ItemId);
            if (item != null)
            {
                CreateItem(null, item);
            }
            // Shop types ordered at or before FastShopIronOre count as resource shops; their good
            // is priced for exactly the lack, e.g. needing 10000 with 7000 owned sells 3000 at
            // ComputePrice's diamond cost.
            if (shopType <= eShopType.FastShopIronOre)
            {
                if (lackNumber <= 0)
                {
                    continue;
                }
                good.lackNumber = lackNumber;
                good.Expend = ComputePrice(shopType, lackNumber);
            }
            CreateItem(good, null);
        }
        mGrid.Reposition();
    }
    void ClearData()
    {
        // Walks the children from the end so indexes stay valid if pooling detaches them, then
        // stops the countdown by its shared name.
        for (int i = mGrid.transform.childCount - 1; i >= 0; i--)
        {
            PoolManager.Instance.PoolGo(mGrid.transform.GetChild(i).gameObject);
        }
        TimerUtil.ClearTimer("update time");
    }
    void ResetLabView()
    {
        TransformUtil.Reset(mLabShow1.transform);
        mLabShow2.gameObject.SetActive(false);
    }

    void UpdataTimeShow()
    {
        ShowLabDes();
        switch (shopType)
        {
            case eShopType.FastShopVIPTime:
                // Named timer ticking every second; it counts VIPTime down to zero, redraws the
                // label and clears itself at zero.
                TimerUtil.SetCountdownRepeat(-1, 1f, "update time", () =>
                {
                    if (VIPTime > 0)
                        VIPTime--;
                    ShowLabDes();
                    if (VIPTime <= 0)
                    {
                        TimerUtil.ClearTimer("update time");
                    }
                });
                break;
            case eShopType.FastShopProtectTower:
                // Both times count down together, and the timer stops only when both have reached
                // zero.
                TimerUtil.SetCountdownRepeat(-1, 1f, "update time", () =>
                {
                    if (mianZhanTime > 0)
                        mianZhanTime--;
                    if (zhenChaTime > 0)
                        zhenChaTime--;
                    ShowLabDes();
                    if (mianZhanTime <= 0 && zhenChaTime <= 0)
                    {
                        TimerUtil.ClearTimer("update time");
                    }
                });
                break;
        }
    }
    /// <summary>
    /// 获取玩家相应类型物品的的数量或时间
    /// </summary>
    void GetMyNumberOrTime()
    {
        // The owned amount starts at zero, so timed types and any type without a case compute the
        // lack against zero.
        myHaveNumber = 0;
        Player player = DatabaseManager.PlayerDatabase.Player;
        switch (shopType)
        {
            case eShopType.FastShopGold:
                myHaveNumber = player.GetPropertyValue(eProperty.Gold);
                break;
            case eShopType.FastShopWood:
                myHaveNumber = player.GetPropertyValue(eProperty.Wood);
                break;
            case eShopType.FastShopStone:
                myHaveNumber = player.GetPropertyValue(eProperty.Stone);
                break;
            case eShopType.FastShopIronOre:
                myHaveNumber = player.GetPropertyValue(eProperty.IronOre);
                break;
            case eShopType.FastShopProtectTower:
                // Timed types get fixed values here rather than player data, and the needSumNumber
                // passed to OpenShop is overwritten.
                mianZhanTime = 1000;
                zhenChaTime = 500;
                needSumNumber = 10000;
                break;
            case eShopType.FastShopVIPTime:
                VIPTime = 10000;
                needSumNumber = 10000;
                break;
            case eShopType.FastShopVIPCount:
                myHaveNumber = 100;
                break;
        }
        // E.g. needing 5000 with 8000 owned gives 0; needing 5000 with 3000 owned gives 2000.
        lackNumber = (needSumNumber <= myHaveNumber) ? 0 : needSumNumber - myHaveNumber;
    }
    void ShowLabDes()
    {
        switch (shopType)
        {
            case eShopType.FastShopProtectTower:
                // The protect-tower case uses both labels; every other case hides the second and
                // resets the first through ResetLabView.
                mLabShow2.gameObject.SetActive(true);
                mLabShow1.text = string.Format(LanguageManager.Instance.GetLanguage("FASTSHOP_PROTECT_TIME"), TimerUtil.SecondsToFormatTime(mianZhanTime));
                mLabShow2.text = string.Format(LanguageManager.Instance.GetLanguage("FASTSHOP_SPY_TIME"), TimerUtil.SecondsToFormatTime(zhenChaTime));
                break;
            case eShopType.FastShopVIPTime:
                ResetLabView();
                mLabShow1.text = string.Format(LanguageManager.Instance.GetLanguage("FASTSHOP_VIP_TIME"), TimerUtil.SecondsToFormatTime(VIPTime));
                break;
            default:
                ResetLabView();
                mLabShow1.text = string.Format(LanguageManager.Instance.GetLanguage("FASTSHOP_HAVE_NEED"), MathUtil.SetDiamondNum(myHaveNumber), MathUtil.SetDiamondNum(needSumNumber));
                break;
        }
    }
    /// <summary>
    /// 计算资源的钻石价格
    /// </summary>
    int ComputePrice(eShopType type, int lackNumber)
    {
        // Non-resource types match no case and cost 0.
        int price = 0;
        switch (type)
        {
            case eShopType.FastShopGold:
                price = MathUtil.QuickResToDiamond(eProperty.Gold, lackNumber);
                break;
            case eShopType.FastShopWood:
                price = MathUtil.QuickResToDiamond(eProperty.Wood, lackNumber);
                break;
            case eShopType.FastShopStone:
                price = MathUtil.QuickResToDiamond(eProperty.Stone, lackNumber);
                break;
            case eShopType.FastShopIronOre:
                price = MathUtil.QuickResToDiamond(eProperty.IronOre, lackNumber);
                break;
        }
        return price;
    }
    string GetShopName(eShopType type)
    {
        // Only the four resource types get a title, taken from their property name.
        string name = string.Empty;
        switch (type)
        {
            case eShopType.FastShopGold:
                name = LanguageManager.Instance.GetPropertyName((int)eProperty.Gold);
                break;
            case eShopType.FastShopWood:
                name = LanguageManager.Instance.GetPropertyName((int)eProperty.Wood);
                break;
            case eShopType.FastShopStone:
                name = LanguageManager.Instance.GetPropertyName((int)eProperty.Stone);
                break;
            case eShopType.FastShopIronOre:
                name = LanguageManager.Instance.GetPropertyName((int)eProperty.IronOre);
                break;
        }
        return name;
    }
    GameObject CreateItem(GoodsData good, ItemData item)
    {
        // Rows come from the pool keyed by the hidden template and are added to the grid; SetItem
        // gets either the good or the item, with the other null.
        GameObject tmpGo = PoolManager.Instance.GetGo(FastShopItem, mGrid.transform);
        mGrid.AddChild(tmpGo.transform);
        tmpGo.GetComponent<UIFastShopItem>().SetItem(shopType, good, item);
        return tmpGo;

    }

    void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<FastShopView>("FastShopView");
    }
}
/// <summary>
/// 购买货物界面
/// </summary>
[UIAttribute(Layer = UILayer.Pupop, CommandType = typeof(UIBuyGoodsViewCommand))]
public class UIBuyGoodsView : View
{
    GameObject mBtnBack;
    UIButton mBtnBuy;
    UILabel mLabCost;
    UILabel mLabgoodsDes;
    UISprite mSprIcon;
    UILabel mLabgoodsName;

    Transform mSliderGo;
    UISlider mSlider;
    UIButton mBtnAdd;
    UIButton mBtnCut;
    UIInput mInpVaule;

    GoodsData mSelectGoodData;
    int mJewelCount;
    /// <summary>
    /// Selected count; OnClickBuy and BuyWin read it directly, and ShowInfo writes it directly,
    /// bypassing the clamp.
    /// </summary>
    int _mSelectNum;
    /// <summary>
    /// Scratch values for the rounding in OnSliderChangeVaule.
    /// </summary>
    float mTempFloat;
    int mTempInt;

    protected int SelectNum
    {
        get
        {
            return _mSelectNum;
        }
        set
        {
            // The upper bound is how many the diamonds buy, but at least 1: 250 diamonds at 60
            // each allow 250/60 = 4, while 50 diamonds still allow 1.
            var mDoubleCount = (mJewelCount / mSelectGoodData.Expend > 1 ? mJewelCount / mSelectGoodData.Expend : 1);
            _mSelectNum = Mathf.Clamp(value, 1, mDoubleCount);
            ChangeUnitVaule(_mSelectNum);
        }
    }

    void Init()
    {
        mBtnBack = GetChild<UISprite>("Btn_Back").gameObject;
        mBtnBuy = GetChild<UIButton>("Btn_Buy");
        mLabCost = mBtnBuy.transform.FindChild("Lab_cost").GetComponent<UILabel>();
        mLabgoodsDes = GetChild<UILabel>("Lab_goodsDes");
        mSprIcon = GetChild<UISprite>("Spr_Icon");
        mLabgoodsName = GetChild<UILabel>("Lab_goodsName");
        mSlider = GetChild<UISlider>("Slider_Bar");
        mSliderGo = mSlider.transform;
        mBtnAdd = mSliderGo.FindChild("Btn_Add").GetComponent<UIButton>();
        mBtnCut = mSliderGo.FindChild("Btn_Cut").GetComponent<UIButton>();
        mInpVaule = mSliderGo.FindChild("Inp_Value").GetComponent<UIInput>();

        UIEventListener.Get(mBtnBack).onClick += OnClickBack;
        UIEventListener.Get(mBtnBuy.gameObject).onClick += OnClickBuy;
        UIEventListener.Get(mBtnAdd.gameObject).onClick += OnClickChangeVaule;
        UIEventListener.Get(mBtnCut.gameObject).onClick += OnClickChangeVaule;

        mSlider.onChange.Add(new EventDelegate(OnSliderChangeVaule));
        mInpVaule.onChange.Add(new EventDelegate(OnInputChangeVaule));
    }
    void OnClickBuy(GameObject go)
    {
        // The clamp allows 1 even when one unit costs more than the diamonds held, so the total is
        // checked again before sending; the view closes either way.
        if (mSelectGoodData.Expend * (_mSelectNum) <= mJewelCount)
		{
            Client.Instance.ClientSender.BuyGoods(mSelectGoodData.Id, _mSelectNum);
        }
        else
        {
            Debug.Log("金币不够，弹出充值界面");
        }
        UIManager.Instance.HideView<UIBuyGoodsView>("UIBuyGoodsView");
    }
    void OnSliderChangeVaule()
    {
        // The slider spans all diamonds, so its value maps to a count rounded to the nearest
        // whole, with ties going down: a value of 0.5 with 250 diamonds at 60 each gives 2.08, so
        // 2.
        mTempFloat = mSlider.value * mJewelCount / mSelectGoodData.Expend;
        mTempInt = (int)mTempFloat;
        if (mTempFloat - mTempInt > mTempInt + 1 - mTempFloat)
        {
            SelectNum = mTempInt + 1;
        }
        else
        {
            SelectNum = mTempInt;
        }
    }
    void OnInputChangeVaule()
    {
        // Empty input is ignored; any other text goes through the clamping setter.
        if (!string.IsNullOrEmpty(mInpVaule.value))
        {
            SelectNum = int.Parse(mInpVaule.value);
        }
    }
    void OnClickChangeVaule(GameObject go)
    {
        if (go == mBtnAdd.gameObject)
        {
            SelectNum = SelectNum + 1;
        }
        else
        {
            SelectNum = SelectNum - 1;
        }
    }
    void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<UIBuyGoodsView>("UIBuyGoodsView");
    }
    void ChangeUnitVaule(int number)
    {
        // The slider shows the share of diamonds the total cost uses: 2 units at 60 out of 250
        // sets 0.48, which OnSliderChangeVaule maps back to 2.
        mSlider.value = (float)(mSelectGoodData.Expend * (_mSelectNum)) / mJewelCount;
        mInpVaule.value = number.ToString();
        mLabCost.text = (mSelectGoodData.Expend * (_mSelectNum)).ToString();
    }


    /// <summary>
    /// 获取选中的买东西
    /// </summary>
    public void GetSelectGoods(GoodsData selectGoodData)
    {
        // Init runs on the first selection, detected by the back button field still being unset.
        if (!mBtnBack)
        {
            Init();
        }
        mSelectGoodData = selectGoodData;

        ShowInfo();
    }
    /// <summary>
    /// 显示
    /// </summary>
    void ShowInfo()
    {
        mJewelCount = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        mLabgoodsDes.text = mSelectGoodData.Description;
        mLabgoodsName.text = mSelectGoodData.Name;
        mSprIcon.spriteName = mSelectGoodData.Icon;
        // The cost shows red when even one unit is unaffordable.
        if (mJewelCount < mSelectGoodData.Expend)
        {
            mLabCost.color = Color.red;
        }
        else
        {
            mLabCost.color = Color.gray;
        }
        // Starts at one, written to the field directly before the widgets are synced.
        _mSelectNum = 1;
        ChangeUnitVaule(1);
    }

    /// <summary>
    /// 购买成功
    /// </summary>
    public void BuyWin()
    {
        // Builds the tip from the icon, name and count the view currently holds.
        UIManager.Instance.SendNotification("PopupHandleWinTip", mSprIcon.spriteName, "恭喜！您成功购买" + mLabgoodsName.text + "*" + _mSelectNum);
    }
}
