/*
 * Language picker. The Chinese and English buttons each pick a code; if it differs from the one
 * stored in PlayerPrefs, a dialog asks for confirmation. On OK, LanguageManager switches language
 * and the connection logic logs in again. Back, or picking the current language, returns to
 * AccountSettingsView.
 */
using UnityEngine;

[UI(Layer = UILayer.Secondary)]
public class ChangeLanguageView : View
{
    private GameObject mBtnEnglish;
    private GameObject mBtnChinese;
    private GameObject mBtnBack;
    private string selectLanguage;

    protected override void Start()
    {
        mBtnBack = GetChild("Top/Btn_Back");
        mBtnChinese = GetChild("Top/Btn_Chinese");
        mBtnEnglish = GetChild("Top/Btn_English");
        // onClick is assigned with =, which replaces any earlier handler on these buttons. Both
        // language buttons share OnClickChange, which tells them apart by reference.
        UIEventListener.Get(mBtnBack).onClick = this.OnClickBack;
        UIEventListener.Get(mBtnChinese).onClick = this.OnClickChange;
        UIEventListener.Get(mBtnEnglish).onClick = this.OnClickChange;
        GetChild("Top/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ChangeLanguageTitle");
        base.Start();
    }
    /// <summary>
    /// 点击切换语言
    /// </summary>
    /// <param name="go"></param>
    private void OnClickChange(GameObject go)
    {
        string changeStr = string.Empty;
        // A GameObject that matches neither button leaves selectLanguage at its previous value.
        if (go == mBtnChinese)
        {
            selectLanguage = "CN";
        }
        else if (go == mBtnEnglish)
        {
            selectLanguage = "EN";
        }
        Change();
    }
    private void Change()
    {
        string nowSelect = PlayerPrefs.GetString("language");
        // Picking the language already stored skips the dialog and just goes back.
        if (selectLanguage == nowSelect)
        {
            OnClickBack(null);
            return;
        }
        string msg = LanguageManager.Instance.GetLanguage("ChangeLanguageMsg");
        DialogCallBack OKBtnCallBack = () =>
        {
            LanguageManager.Instance.ChangeLanguage(selectLanguage);
            GameMain.instance.connectLogic.ReLogin();
        };
        // The OK callback is the only place the language changes; it runs ChangeLanguage before
        // ReLogin.
        UIManager.Dialog(LanguageManager.Instance.GetLanguage("ChangeLanguageTitle"), msg, null, OKBtnCallBack,true);
    }
    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<ChangeLanguageView>("ChangeLanguageView");
        UIManager.Instance.ShowView<AccountSettingsView>("AccountSettingsView");
    }
}
