/*
 * Shows the name and level of an account that has been found and asks the player to confirm
 * switching to it. SetInfo fills the values and keeps the openid; it needs Start to have run,
 * because that is where the labels are looked up. OK hands the openid to PlatformSDKManager and
 * sends SendClearTest, while a tap on the mask only closes the view.
 */
using UnityEngine;

[UIAttribute(Layer = UILayer.TipAndWraning, CommandType = typeof(FindBindAccountViewCommand))]
public class FindBindAccountView : View
{
    private UILabel titleLab;
    private GameObject btn0;
    private UILabel btn0Lab;

    private string _openid;

    private UILabel _nameLabel;
    private UILabel _nameValueLabel;
    private UILabel _lvLabel;
    private UILabel _lvValueLabel;
    private UILabel _tipLabel;

    protected override void Start()
    {
        Transform ui = mUIPrefab.transform.FindChild("Center");

        titleLab = ui.FindChild("TitleBg/Label").GetComponent<UILabel>();
        _nameLabel = ui.FindChild("LabName").GetComponent<UILabel>();
        _lvLabel = ui.FindChild("LabLevel").GetComponent<UILabel>();
        _tipLabel = ui.FindChild("LabTip").GetComponent<UILabel>();
        _nameValueLabel = ui.FindChild("LabNameValue").GetComponent<UILabel>();
        _lvValueLabel = ui.FindChild("LabLevelValue").GetComponent<UILabel>();

        GameObject go = ui.FindChild("Mask").gameObject;
        UIEventListener.Get(go).onClick = ClickButton;
        btn0 = ui.FindChild("Button0").gameObject;
        btn0Lab = ui.FindChild("Button0/Label").GetComponent<UILabel>();
        UIEventListener.Get(btn0).onClick = ClickButton;
    }

    protected override void Enable()
    {
        titleLab.text = LanguageManager.Instance.GetLanguage("FIND_GAME_PROGRESS");
        btn0Lab.text = LanguageManager.Instance.GetLanguage("OK");
        _nameLabel.text = LanguageManager.Instance.GetLanguage("PLAYER_NAME");
        _lvLabel.text = LanguageManager.Instance.GetLanguage("PLAYER_LEVEL");
        _tipLabel.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SWITCH_TIP");
    }

    private void ClickButton(GameObject obj)
    {
        if (obj == btn0)
        {
            // The openid goes into PlatformSDKManager.TempOpenid before SendClearTest is sent.
            PlatformSDKManager.TempOpenid = _openid;
            Client.Instance.ClientSender.SendClearTest();
        }
        // Both the mask and the OK button close the view.
        UIManager.Instance.HideView<FindBindAccountView>("FindBindAccountView");
    }

    public void SetInfo(string name, string lv, string openid)
    {
        _openid = openid;
        _nameValueLabel.text = name;
        _lvValueLabel.text = lv;
    }
}
