/*
 * Top bar that shows resource amounts and diamonds, with a back button and a diamond button that
 * opens the recharge page. Start maps each amount label to its property and gives the map to a
 * ResourceInfo_Observer, which OnDestroy removes from the subject. While enabled the view listens
 * for message 9006 and reruns CheckUpShow, which shows or hides the stone and iron widgets by
 * castle level. ResetCallback stores an action that runs after the back button hides the view.
 */
using UnityEngine;
using System.Collections.Generic;

[UI(Layer = UILayer.Pupop, CommandType = typeof(ResourceTitleViewCommand))]
public class ResourceTitleView : View, IMessage
{
    private UILabel mLabelGold;
    private UILabel mLabelStone;
    private UILabel mLabelWood;
    private UILabel mLabelIron;
    private UILabel mLabelDiamondNum;

    private UIButton mBackBtn;
    private UISprite mSpGold;
    private UISprite mSpWood;
    private UISprite mSpStone;
    private UISprite mSpIron;
    private UIButton mBtn_Diamond;

    private UISprite Spr_G;
    private UISprite Spr_W;
    private UISprite Spr_S;
    private UISprite Spr_I;

    private ResourceTitleCallback Callback;
    ResourceInfo_Observer resourceInfo;

    protected override void Start()
    {
        Spr_G = GetChild<UISprite>("Spr_G");
        Spr_W = GetChild<UISprite>("Spr_W");
        Spr_S = GetChild<UISprite>("Spr_S");
        Spr_I = GetChild<UISprite>("Spr_I");
        mLabelGold = GetChild<UILabel>("Label_Glod");
        mLabelStone = GetChild<UILabel>("Label_Stone");
        mLabelWood = GetChild<UILabel>("Label_Wood");
        mLabelIron = GetChild<UILabel>("Label_Iron");
        mLabelDiamondNum = GetChild<UILabel>("Label_Diamond_Num");
        mBackBtn = GetChild<UIButton>("Back_Button");
        mSpGold = GetChild<UISprite>("Gold");
        mSpWood = GetChild<UISprite>("Wood");
        mSpStone = GetChild<UISprite>("Stone");
        mSpIron = GetChild<UISprite>("Iron");
        mBtn_Diamond = GetChild<UIButton>("Btn_Diamond");

        // Keyed by label, so each label is bound to one property.
        Dictionary<UILabel, eProperty> dict = new Dictionary<UILabel, eProperty>();
        dict.Add(mLabelGold, eProperty.Gold);
        dict.Add(mLabelWood, eProperty.Wood);
        dict.Add(mLabelStone, eProperty.Stone);
        dict.Add(mLabelIron, eProperty.IronOre);
        dict.Add(mLabelDiamondNum, eProperty.Currency);
        resourceInfo = new ResourceInfo_Observer(dict);
        // Assigned rather than added, so each button has exactly this handler.
        UIEventListener.Get(mBtn_Diamond.gameObject).onClick = OnClickRecharge;

        UIEventListener.Get(mBackBtn.gameObject).onClick = ClickbackBtn;
    }
    protected override void Enable()
    {
        CheckUpShow();
        // Registered here and removed in Dormancy, so the message only reaches the view while it
        // is shown.
        Message.instance.Add(9006, this);
    }
    protected override void Dormancy()
    {
        Message.instance.Remove(9006, this);
        base.Dormancy();
    }
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 9006)
        {
            CheckUpShow();
        }
    }
    private void CheckUpShow()
    {
        // Stone widgets show from castle level 10 and iron from 15; e.g. level 12 shows stone and
        // hides iron. With no castle, visibility is left unchanged.
        var build = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Castle);
        if (build != null)
        {
            int lv = build.Level;
            mLabelStone.gameObject.SetActive(lv >= 10);
            mSpStone.gameObject.SetActive(lv >= 10);
            Spr_S.gameObject.SetActive(lv >= 10);
            mLabelIron.gameObject.SetActive(lv >= 15);
            mSpIron.gameObject.SetActive(lv >= 15);
            Spr_I.gameObject.SetActive(lv >= 15);
        }
    }

    public void ResetCallback(ResourceTitleCallback callback)
    {
        // A null argument is ignored, so the earlier callback stays and cannot be cleared this
        // way.
        if (callback != null)
        {
            Callback = callback;
        }
    }

    private void ClickbackBtn(GameObject obj)
    {
        // The bar is hidden before the callback runs.
        UIManager.Instance.HideView<ResourceTitleView>("ResourceTitleView");
        if (Callback != null)
        {
            Callback();
        }
    }

    void OnDestroy()
    {
        ResourceInfo_Subject.GetInstance().RemoveObserver(resourceInfo);
    }

    /// <summary>
    /// 商店或者钻石充值
    /// </summary>
    /// <param name="go"></param>
    private void OnClickRecharge(GameObject go)
    {
        // Opens the recharge page, then hides this bar.
        UIManager.Instance.ShowView<RechargeView>("RechargeView");
        UIManager.Instance.HideView<ResourceTitleView>("ResourceTitleView");
    }
}
