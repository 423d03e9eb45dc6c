/*
 * Runs the account detail settings screen. Start finds the labels and buttons by hierarchy path,
 * hooks up the four click handlers, fills in the fixed localized text and then calls SetViewData
 * to style the bind button. Enable writes the player name and castle level. Each handler reads
 * IsAccountBind again when it is clicked instead of keeping a cached flag, so it acts on the bind
 * state at that moment. Binding and switching accounts both record a bind op with SetCurrentBindOp
 * and then call CallFBLogin, while unbinding and starting a new game send requests through
 * ClientSender.
 */
using UnityEngine;

[UIAttribute(Layer 
    = UILayer.Default, CommandType = typeof(AccountDetailsSettingCommand))]
public class AccountDetailsSetting : View
{
    private UILabel _LabName;

    private UILabel _LabCastaleLevel;

    /// <summary>
    /// Its UISprite and its child label (_bindFbLabel) change with the bind state in SetViewData.
    /// </summary>
    private GameObject _BtnBingdingAccount;

    private GameObject _BtnSwichAccount;

    private GameObject _BtnNewGame;

    private GameObject _BtnBack;


    private UILabel _titleLabel;

    private UILabel _casleLabel;

    private UILabel _bindFbLabel;

    private UILabel _fbTipLabel;

    private UILabel _changeAccountLabel;

    private UILabel _newGameBtnLabel;

    private UILabel _newGameTipLabel;




    /// <summary>
    /// The order matters: every field is assigned before the listeners and texts use it, and
    /// SetViewData comes last because it needs _BtnBingdingAccount and _bindFbLabel.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        _LabName = this.GetChild("Top/Spr_Player/LabelName").GetComponent<UILabel>();
        _LabCastaleLevel = this.GetChild("Top/Spr_Player/Lab_CastaleLevel").GetComponent<UILabel>();
        _BtnBingdingAccount = this.GetChild("Top/Spr_Binding/Btn_BingdingAccount");
        _BtnSwichAccount = this.GetChild("Top/Btn_SwichAccount");
        _BtnNewGame = this.GetChild("Top/Spr_bar2/Btn_NewGame");
        _BtnBack = this.GetChild("Top/TitleInfo/Btn_Back");
        _titleLabel = this.GetChild("Top/Title/Label_Title").GetComponent<UILabel>();
        _casleLabel = this.GetChild("Top/Spr_Player/LabelCalse").GetComponent<UILabel>();
        _bindFbLabel = this.GetChild("Top/Spr_Binding/Btn_BingdingAccount/Label").GetComponent<UILabel>();
        _fbTipLabel = this.GetChild("Top/Spr_Binding/LabelTip").GetComponent<UILabel>();
        _changeAccountLabel = this.GetChild("Top/Btn_SwichAccount/Label").GetComponent<UILabel>();
        _newGameBtnLabel = this.GetChild("Top/Spr_bar2/Btn_NewGame/Label").GetComponent<UILabel>();
        _newGameTipLabel = this.GetChild("Top/Spr_bar2/Label").GetComponent<UILabel>();

		// The handlers are added with +=, so running this again would add each handler a second
		// time.
		UIEventListener.Get(_BtnBingdingAccount).onClick += this.OnClickBinding;
		UIEventListener.Get(_BtnSwichAccount).onClick += this.OnClickSwichAccount;
		UIEventListener.Get(_BtnNewGame).onClick += this.OnClickNewGame;
		UIEventListener.Get(_BtnBack).onClick += this.OnClickBack;

        _titleLabel.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_TITLE");
        _casleLabel.text = LanguageManager.Instance.GetLanguage("CASTLE_LEVEL_DES");
        _fbTipLabel.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_BIND_TIP");
        _changeAccountLabel.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_SWICH_ACCOUNT");
        _newGameBtnLabel.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_NEWGAME_BTN");
        _newGameTipLabel.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_NEWGAME_TIP");

        this.SetViewData();
    }

    /// <summary>
    /// This is public and can be called again whenever the bind state changes. A bound account gets
    /// sprite "bt_hong" and the unbind text, and an unbound one gets "bt_lv" and the bind text.
    /// </summary>
    public void SetViewData()
    {
        bool isAccountBind = DatabaseManager.PlayerDatabase.IsAccountBind();

        if (isAccountBind)
        {
            this._BtnBingdingAccount.GetComponent<UISprite>().spriteName = "bt_hong";
            this._bindFbLabel.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_DISBIND");
        }
        else
        {
            this._BtnBingdingAccount.GetComponent<UISprite>().spriteName = "bt_lv";
            this._bindFbLabel.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_BIND_FB");
        }
    }

    /// <summary>
    /// This view is hidden before AccountSettingsView is shown.
    /// </summary>
    void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<AccountDetailsSetting>(Config.AccountDetailsSetting);
        UIManager.Instance.ShowView<AccountSettingsView>(Config.AccountSettingsView);
    }

    /// <summary>
    /// A bound account gets a confirm dialog with OK and cancel buttons. An unbound account only
    /// gets a warning with a single OK, and no request is sent.
    /// </summary>
    void OnClickNewGame(GameObject go)
    {
        Debug.Log("click start new game");

        bool isAccountBind = DatabaseManager.PlayerDatabase.IsAccountBind();

        if (isAccountBind)
        {
            DialogCallBack cancelCallBack = new DialogCallBack(
                () =>
                {
                    UIManager.Instance.HideView<DialogView>("DialogView");
                });

            // The OK callback only sends RequestNewGame with 0 and the stored deviceId. Unlike the
            // cancel callback, it does not hide DialogView.
            DialogCallBack okCallBack = new DialogCallBack(
                () =>
                {
                    Client.Instance.ClientSender.RequestNewGame(0, DatabaseManager.PlayerDatabase.deviceId);
                });

            UIManager.Dialog(LanguageManager.Instance.GetLanguage("WARNING"),
                            LanguageManager.Instance.GetLanguage("NEW_GAME_WARNING_OK"),
                            LanguageManager.Instance.GetLanguage("OK"),
                            okCallBack,
                            LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21"),
                            cancelCallBack,
                            true);
        }
        else
        {
            DialogCallBack okCallBack = new DialogCallBack(()=>
            {
                UIManager.Instance.HideView<DialogView>("DialogView");
            });

            UIManager.Dialog(LanguageManager.Instance.GetLanguage("WARNING"),
                         LanguageManager.Instance.GetLanguage("NEW_GAME_WARNING"),
                         LanguageManager.Instance.GetLanguage("OK"),
                         okCallBack,
                         true);            
        }
    }

    /// <summary>
    /// A bound account goes straight to the Facebook login with the switch op. An unbound account
    /// is gated by castle level.
    /// </summary>
    void OnClickSwichAccount(GameObject go)
    {
        Debug.Log("click start swich account"); 

        bool isAccountBind = DatabaseManager.PlayerDatabase.IsAccountBind();

        if (isAccountBind)
        {
            DatabaseManager.PlayerDatabase.SetCurrentBindOp(GameConstans.eCurrentBindOps.swichAccount);
            Singleton<PlatformSDKManager>.Instance.CallFBLogin();
        }
        else
        {
            int castleLevel = DatabaseManager.BuildingDatabase.CastleBuilding.Level;

            // The limit is inclusive. At level 6 the player gets a confirm dialog whose OK starts
            // the switch, while at level 7 the player only sees a warning and no login happens.
            if (castleLevel <= 6)
            {
                DialogCallBack cancelCallBack = new DialogCallBack(
                () =>
                {
                    UIManager.Instance.HideView<DialogView>("DialogView");
                });

                // The OK callback follows the same steps as the bound path: it sets the op first
                // and then calls the login.
                DialogCallBack okCallBack = new DialogCallBack(
                    () =>
                    {
                        DatabaseManager.PlayerDatabase.SetCurrentBindOp(GameConstans.eCurrentBindOps.swichAccount);
                        Singleton<PlatformSDKManager>.Instance.CallFBLogin();
                    });

                UIManager.Dialog(LanguageManager.Instance.GetLanguage("WARNING"),
                                LanguageManager.Instance.GetLanguage("SWICH_ACCOUNT_UNBINGD_WARNING"),
                                LanguageManager.Instance.GetLanguage("OK"),
                                okCallBack,
                                LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21"),
                                cancelCallBack,
                                true);
            }
            else
            {
                DialogCallBack okCallBack = new DialogCallBack(
                        () =>
                        {
                            UIManager.Instance.HideView<DialogView>("DialogView");
                        });

                UIManager.Dialog(LanguageManager.Instance.GetLanguage("WARNING"),
                            LanguageManager.Instance.GetLanguage("SWICH_ACCOUNT_BIND_WARNING"),
                            LanguageManager.Instance.GetLanguage("OK"),
                            okCallBack,
                            true);     
            }
        }
    }

    /// <summary>
    /// A bound account sends RequestAccountUnbind with 2. An unbound account records the
    /// bindAccount op before calling CallFBLogin, in the same order as both switch paths.
    /// </summary>
    void OnClickBinding(GameObject go)
    {
        bool isAccountBind = DatabaseManager.PlayerDatabase.IsAccountBind();

        if (isAccountBind)
        {
            Client.Instance.ClientSender.RequestAccountUnbind(2);
        }
        else
        {
            DatabaseManager.PlayerDatabase.SetCurrentBindOp(GameConstans.eCurrentBindOps.bindAccount);
            Singleton<PlatformSDKManager>.Instance.CallFBLogin();
        }
    }

    /// <summary>
    /// The name and castle level are set here rather than in Start. This relies on Start having
    /// already assigned _LabName and _LabCastaleLevel.
    /// </summary>
    protected override void Enable()
    {
        base.Enable();
        this._LabName.text = DatabaseManager.PlayerDatabase.Player.nickName;
        this._LabCastaleLevel.text = DatabaseManager.BuildingDatabase.CastleBuilding.Level.ToString();
    }
}
