/*
 * Diamond store page. Start loads every RechargeConfig, then SetViewData clones one row into the
 * grid for each config on the fixed platform with isView 1, filling the amount, localized price
 * and bonus text. Each row's buy button carries its config as the listener parameter, so
 * OnClickBuy reads the product from the clicked object and starts a payment by product id. Enable
 * and setDiamonds refresh the currency label, and Adaptive stretches the scroll panel by the extra
 * device height.
 */
using System.Collections.Generic;
using UnityEngine;

[UI(Layer = UILayer.Default, CommandType = typeof(RechargeViewCommand))]
public class RechargeView : View
{
    private GameObject _BtnBack;
    private UILabel _LabelCurrency;

    private UIPanel _scrollViewPanel;
    private UIGrid _grid;

    /// <summary>
    /// Rows are built in this dictionary's enumeration order.
    /// </summary>
    public Dictionary<int, RechargeConfig> _rConfig;

    private string _platform;

    private GameObject _RechargeItem;

    private GameObject _btn1;

    private GameObject _btn2;

    private GameObject _btn3;

    private RechargeConfig _curBuyProductData;

    private UILabel _LabelTitle;

    protected override void Start()
    {
        // Configs load and rows are built only from Start, so the list is built once per view
        // instance, not on each Enable.
        _rConfig = ConfigManager.Instance.GetConfigs<RechargeConfig>();

        _LabelTitle = GetChild("Top/Title/Label_Title").GetComponent<UILabel>();

        _BtnBack = GetChild("Top/BackBtn");
        _LabelCurrency = GetChild<UILabel>("Label_Diamond_Num");
        _scrollViewPanel = GetChild("Top/RechargeScroll").GetComponent<UIPanel>();
        _grid = GetChild("Top/RechargeScroll/RechargeGrid").GetComponent<UIGrid>();
        _RechargeItem = GetChild("RechargeItem");

        UIEventListener.Get(_BtnBack).onClick += OnClickBack;

        SetViewData();
    }

    protected override void Enable()
    {
        base.Enable();
        setDiamonds();
    }

    private void SetViewData()
    {
        setDiamonds();

        _LabelTitle.text = LanguageManager.Instance.GetLanguage("RECHARGE_GET_DIAMONDS");

        // Only configs whose platform string equals this value are listed.
        _platform = "android";

        List<RechargeConfig> bufflist = new List<RechargeConfig>();
        foreach (var buff in _rConfig)
        {
            if (buff.Value.platform == _platform && buff.Value.isView == 1)
            {
                bufflist.Add(buff.Value);
            }
        }
        for (int i = 0; i < bufflist.Count; i++)
        {
            RechargeConfig buffConfig = bufflist[i];
            GameObject effectItem = GameObject.Instantiate(_RechargeItem);
            effectItem.SetActive(true);
            TransformUtil.Reset(effectItem.transform, _grid.transform);
            SetBuyItemInfo(buffConfig, effectItem);
        }
        // Lays out now, keeps the grid inside the panel, then flags a second reposition on the
        // next update.
        _grid.Reposition();
        _grid.ConstrainWithinPanel();
        _grid.repositionNow = true;
    }

    private void SetBuyItemInfo(RechargeConfig product, GameObject itemGo)
    {
        // Children are read by index (1 first-give caption, 2 amount, 3 bonus amount, 4 buy button
        // whose child 0 is the price), so reordering the template's children breaks these lookups.
        UILabel fristLab1 = itemGo.transform.GetChild(1).gameObject.GetComponent<UILabel>();
        UILabel numberLab = itemGo.transform.GetChild(2).gameObject.GetComponent<UILabel>();
        UILabel itemLab = itemGo.transform.GetChild(3).gameObject.GetComponent<UILabel>();
        GameObject btnObj = itemGo.transform.GetChild(4).gameObject;
        UILabel priceLab = btnObj.transform.GetChild(0).gameObject.GetComponent<UILabel>();

        UIEventListener gameObjectEvent = UIEventListener.Get(btnObj);
        // OnClickBuy reads this config back from the clicked button's listener.
        gameObjectEvent.parameter = product;
        gameObjectEvent.onClick += OnClickBuy;

        numberLab.text = product.rewardGem.ToString();//钻石数

        // The locale country code from the Android extension picks the currency; unlisted codes
        // fall back to USD.
        string rechargeCountry = ExtendManager.instance.Call<string>(ExtendManager.ANDROID_FUNC_GETLOCALE_COUNTY);
        switch (rechargeCountry)
        {
            case "CN":
                priceLab.text = "¥" + product.CNY;
                break;
            case "US":
                priceLab.text = "$" + product.USD;
                break;
            case "DE":
                priceLab.text = product.EUR + "€";
                break;
            case "HK":
                priceLab.text = "HK$" + product.HKD;
                break;
            case "AU":
                priceLab.text = "$" + product.AUD;
                break;
            case "NZ":
                priceLab.text = "$" + product.NZD;
                break;
            case "SG":
                priceLab.text = "$" + product.SGD;
                break;
            case "MY":
                priceLab.text = "MYR" + product.MYR;
                break;
            case "PH":
                priceLab.text = "PHP" + product.PHP;
                break;
            case "ID":
                // IDR is divided by 1000 and truncated; e.g. 150000 shows "IDR150juta".
                priceLab.text = "IDR" + (int)(product.IDR / 1000f) + "juta";
                break;
            case "CA":
                priceLab.text = "$" + product.CAD;
                break;
            default:
                priceLab.text = "$" + product.USD;
                break;
        }

        // The first-time bonus wins over the daily one; e.g. fristGive 50 and everydayGive 10 show
        // the first-give caption and "+50". When both are 0, both labels are hidden.
        if (product.fristGive != 0)
        {
            fristLab1.gameObject.SetActive(true);
            itemLab.gameObject.SetActive(true);
            fristLab1.text = LanguageManager.Instance.GetLanguage("RECHARGE_FIRSTGIVE");
            itemLab.text = "+" + product.fristGive;
        }
        else if (product.everydayGive != 0)
        {
            fristLab1.gameObject.SetActive(true);
            itemLab.gameObject.SetActive(true);
            fristLab1.text = LanguageManager.Instance.GetLanguage("RECHARGE_FIRSTGIVE_EVERYDAY");
            itemLab.text = "+" + product.everydayGive;
        }
        else
        {
            fristLab1.gameObject.SetActive(false);
            itemLab.gameObject.SetActive(false);
        }
    }

    protected override void Adaptive()
    {
        base.Adaptive();

        // E.g. device height 1334 and design height 1136 give 198, so the panel moves down 99 and
        // grows by 198; a shorter device gives a negative value and shrinks it.
        int addHeight = GameMain.deviceHeight - GameMain.designHeight;
        _scrollViewPanel.SetRect(0, -addHeight * 0.5f, _scrollViewPanel.width, _scrollViewPanel.height + addHeight);
    }

    void OnClickBack(GameObject go)
    {
        UIManager.Instance.Back();
    }

    void OnClickBuy(GameObject go)
    {
        // The purchase starts only after Google Play setup succeeded; otherwise an alert is shown.
        if (PlatformSDKManager.isGooglePlaySetupSuccess)
        {
            // The product comes from the parameter set on the clicked button in SetBuyItemInfo.
            _curBuyProductData = UIEventListener.Get(go).parameter as RechargeConfig;
            Debug.Log("OnClickBuy");
            Singleton<PlatformSDKManager>.Instance.PayInnerIdPost(_curBuyProductData.id.ToString());
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("GOOGLE_PLAY_INIT_FAILED"));
        }
    }


    public void setDiamonds()
    {
        // Shows the player's Currency property formatted by MathUtil.SetDiamondNum.
        _LabelCurrency.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
    }
}
