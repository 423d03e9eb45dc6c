/*
 * Confirmation popup for paying resources or diamonds, or taking a free option, before running a
 * supplied action. While enabled it listens for messages 9004 and 9005, whose payloads fill the
 * view through SetData or SpeedUp and store the action and cost; Dormancy unregisters both and
 * clears them. Buy checks the diamond cost when the price is in diamonds, then runs the action and
 * hides the view. Free runs the action and hides without any check.
 */
using UnityEngine;

[UI(Layer = UILayer.Pupop)]
public class SpeedUpTipView : View, IMessage
{
   

    UIButton mBtnBack;
    UISprite mBtnBuy;
    UISprite mBtnFree;
    UILabel mLabDiamondNum;
    UILabel mLabTitle;
    UILabel mLabInfo;
    UISprite mSprIcon;
    eProperty propertyType;

    System.Action action;
    int costRes;
    protected override void Start()
    {
        mBtnBack = GetChild("Center/Btn_Back").GetComponent<UIButton>();
        mBtnBuy = GetChild("Center/Btn_Buy").GetComponent<UISprite>();
        mBtnFree = GetChild("Center/Btn_free").GetComponent<UISprite>();
        mLabDiamondNum = GetChild("Center/Btn_Buy/Lab_JewelNum").GetComponent<UILabel>();
        mLabTitle = GetChild("Center/Lab_Title").GetComponent<UILabel>();
        mLabInfo = GetChild("Center/Lab_Info").GetComponent<UILabel>();
        mSprIcon = GetChild("Center/Btn_Buy/Spr").GetComponent<UISprite>();

        mBtnFree.GetComponentInChildren<UILabel>().text = LanguageManager.Instance.GetLanguage("FREE");

        UIEventListener.Get(mBtnBack.gameObject).onClick = OnClickBack;
        UIEventListener.Get(mBtnBuy.gameObject).onClick = OnClickBuy;
        UIEventListener.Get(mBtnFree.gameObject).onClick = OnClickFree;

    }

    protected override void Enable()
    {
        Message.instance.Add(9004, this);
        Message.instance.Add(9005, this);
        // The title resets on each opening. SpeedUp never sets it, so it stays empty unless
        // SetData gets a non-empty title.
        mLabTitle.text = string.Empty;
        base.Enable();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(9004, this);
        Message.instance.Remove(9005, this);
        action = null;
        costRes = 0;
        base.Dormancy();
    }

    /// <summary>
    /// Payloads are cast by position: 9004 carries title, message, cost, action and property as
    /// int; 9005 carries message, cost, action and free flag. A wrong count or type throws.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 9004)//打开
        {
            SetData((string)data[0], (string)data[1], (int)data[2], (System.Action)data[3], (eProperty)(int)data[4]);
        }
        if (cmd == 9005)//打开
        {
            SpeedUp((string)data[0],(int)data[1], (System.Action)data[2], (bool)data[3]);
        }
    }

    void SetData(string title, string message, int diamond, System.Action action, eProperty type)
    {
        // SetData always shows the buy button and hides the free one.
        SetFreeBtnShow(false);
        // An empty title keeps the cleared title from Enable.
        if (!string.IsNullOrEmpty(title))
        {
            mLabTitle.text = title;
        }
        mLabInfo.text = message;
        mLabDiamondNum.text = diamond.ToString();
        costRes = diamond;
        this.action = action;
        propertyType = type;

        mSprIcon.spriteName = LanguageManager.Instance.GetPropertyIcon((int)type);
    }

    void SpeedUp(string message, int diamond, System.Action action, bool isFree)
    {
        SetFreeBtnShow(isFree);
        mLabInfo.text = message;
        this.action = action;
        // SpeedUp always prices in diamonds, so its buy click goes through the diamond check.
        propertyType = eProperty.Currency;
        mSprIcon.spriteName = LanguageManager.Instance.GetPropertyIcon((int)propertyType);
        mLabDiamondNum.text = diamond.ToString();
        costRes = diamond;
    }

    void SetFreeBtnShow(bool isFree)
    {
        mBtnBuy.gameObject.SetActive(!isFree);
        mBtnFree.gameObject.SetActive(isFree);
    }

    void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<SpeedUpTipView>("SpeedUpTipView");
    }

    void OnClickBuy(GameObject go)
    {
        // Only diamond costs are checked. When MathUtil.CheckUpDiamond returns false, the view
        // stays open and the action does not run.
        if (propertyType == global::eProperty.Currency)
        {
            bool isUpLimit = MathUtil.CheckUpDiamond(costRes);
            if (!isUpLimit)
            {
                return;
            }
        }

        if (action != null)
        {
            action();
        }
        // The view hides after the action has run.
        UIManager.Instance.HideView<SpeedUpTipView>("SpeedUpTipView");
    }

    void OnClickFree(GameObject go)
    {
        // Runs without any cost check, since the free button only shows when SpeedUp got isFree
        // true.
        if (action != null)
        {
            action();
        }
        UIManager.Instance.HideView<SpeedUpTipView>("SpeedUpTipView");
    }
}
