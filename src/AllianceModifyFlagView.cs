/*
 * Shows a screen for picking an alliance flag: ShowView rebuilds a grid with one cloned template
 * entry per configured flag, showing its animation, icon and diamond price, plus the player's
 * diamond balance. Start must run before ShowView so the widget fields are found and the mask and
 * balance clicks are wired. Clicking an entry's price button hands its index to OnClickModify,
 * which checks the price against the player's diamonds before sending the change and returning to
 * the manage view.
 */
using System.Collections.Generic;
using UnityEngine;

[UIAttribute(Layer = UILayer.Secondary, CommandType = typeof(AllianceModifyFlagViewCommand))]
public class AllianceModifyFlagView : View
{
    private GameObject _Mask;
    private GameObject _FlagItem;
    private UIGrid _Grid;
    private UILabel _DiamondLab;
    private UILabel _LabelTitleFlag;
    private GameObject _DiamondBtn;
    protected override void Start()
    {
        _Mask = GetChild("Center/Mask");
        _Grid = GetChild("Center/ScrowView/Grid").GetComponent<UIGrid>();
        _FlagItem = GetChild("Center/FlagItem");
        _DiamondLab = GetChild("Top/TitleInfo/DiamondLab").GetComponent<UILabel>();
        _LabelTitleFlag = GetChild("Center/LabelTitleFlag").GetComponent<UILabel>();
        _DiamondBtn = GetChild("Top/TitleInfo/Background");

        _LabelTitleFlag.text = LanguageManager.Instance.GetLanguage("ALLIANCE_SELECT_FLAG");

        UIEventListener.Get(_Mask).onClick += OnClickReturn;
        UIEventListener.Get(_DiamondBtn).onClick += OnClickDiamond;
    }

    private void OnClickDiamond(GameObject go)
    {
        UIManager.Instance.ShowView<RechargeView>("RechargeView");
        UIManager.Instance.HideView<AllianceModifyFlagView>("AllianceModifyFlagView");
    }

    public void ShowView()
    {
        // Clearing first keeps repeated ShowView calls from stacking duplicate entries.
        _Grid.DestroyAllItemImmediately();

        Dictionary<int, AllianceFlagConfig> conf = DatabaseManager.AllianceDatabase.AllianceFlagConfig;
        // The config is read by keys 1 through Count, so its keys must be exactly that run; a
        // missing key throws.
        for (int i = 1; i <= conf.Count; ++i)
        {
            GameObject item = GameObject.Instantiate(_FlagItem) as GameObject;
            item.SetActive(true);
            item.name = "FlagItem" + i;
            item.transform.Reset(_Grid.transform);

            UIAtlas atlasPoi = ResourceManager.instance.GetAtlas("Alliance", "AllianceAtlas");
            UIAtlas atlasAni = ResourceManager.instance.GetAtlas("FrameAnimation", "FlagAnimation");
            item.transform.FindChild("SpriteAni").gameObject.GetComponent<UISprite>().atlas = atlasAni;
            // The animation prefix is "0" followed by the index, so entry 3 gets "03" and entry 12
            // gets "012".
            item.transform.FindChild("SpriteAni").gameObject.GetComponent<UISpriteAnimation>().namePrefix = "0" + i;

            int icon = conf[i].icon;
            item.transform.FindChild("Icon").gameObject.GetComponent<UISprite>().atlas = atlasPoi;
            item.transform.FindChild("Icon").gameObject.GetComponent<UISprite>().spriteName = icon.ToString();

            GameObject diamondBtn = item.transform.GetChild(0).gameObject;
            // The buy button is hidden on the entry matching the alliance's current flag, so that
            // flag offers no purchase.
            diamondBtn.SetActive(i != DatabaseManager.AllianceDatabase.getFlagIdx(DatabaseManager.AllianceDatabase.MyAllianceData.info.flag));
            UIEventListener listenner = UIEventListener.Get(diamondBtn);
            // The loop index is stored here and read back in OnClickModify; onClick is assigned
            // rather than added, so the button keeps one handler.
            listenner.parameter = i;
            listenner.onClick = OnClickModify;

            // The button's second child holds the price label.
            diamondBtn.transform.GetChild(1).gameObject.GetComponent<UILabel>().text = conf[i].price.ToString();
        }
        _Grid.Reposition();

        _DiamondLab.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
    }

    private void OnClickReturn(GameObject go)
    {
        Debug.Log("OnClickWeal");
        UIManager.Instance.HideView<AllianceModifyFlagView>("AllianceModifyFlagView");
        UIManager.Instance.ShowView<AllianceManageView>("AllianceManageView");
    }

    private void OnClickModify(GameObject go)
    {
        Debug.Log("Modify");
        int num = (int)UIEventListener.Get(go).parameter;
        Dictionary<int, AllianceFlagConfig> conf = DatabaseManager.AllianceDatabase.AllianceFlagConfig;
        int flagId = conf[num].id;
        int nPrice = conf[num].price;

        // If the check fails, nothing else happens here and this view stays open.
        if (MathUtil.CheckUpDiamond(nPrice) == true)
        {
            // The icon value is stored locally, while the request below sends the config id.
            DatabaseManager.AllianceDatabase.curFlagId = conf[num].icon;
            Client.Instance.ClientSender.AllianceModifyFlag(flagId);
            UIManager.Instance.HideView<AllianceModifyFlagView>("AllianceModifyFlagView");
            UIManager.Instance.ShowView<AllianceManageView>("AllianceManageView");
        }
    }
}
