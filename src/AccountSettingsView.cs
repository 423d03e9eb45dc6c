/*
 * Settings screen that shows the nickname, account bind status, music and sound toggles, current
 * language and a running server clock, and sends button clicks on to other views. Start calls Init
 * to look up children and hook clicks, then paints the toggle sprites. Each Enable refreshes the
 * language label, asks the server for account status and, from a timer callback, for the server
 * time. SetServerTime and ReceiveAccountStatus are public entry points that repaint from outside
 * data. The timer codes stored by Enable and SetServerTime are handed to TimerManager.Remove in
 * Dormancy.
 */
using Dragon;
using System;
using UnityEngine;
/// <summary>
/// 设置界面
/// </summary>
[UI(Layer = UILayer.Default, CommandType = typeof(AccountSettingsViewCommand))]
public class AccountSettingsView : View
{
    private GameObject _BtnChangeNickname,_BtnLike;
    private UILabel _LabelNickname;
    private GameObject mBtnBack;
    private UILabel mLabServerTime;
    private GameObject mBtnMusic;
    private UISprite mSprMusic;
    private GameObject mBtnSoundEffect;
    private UISprite mSprSoundEffect;
    private GameObject mBtnChangeLanguage;
    private GameObject mBtnAccount;
    private UILabel _LabelBindStatus,_titleLabel,_musicLabel,_soundLabel,_bindAccountLabel,_changenameLabel,_changeLanLabel,_likeOnFacebookLabel,_likeBtnLabel;
    /// <summary>
    /// Codes returned by TimerManager.Add. _timerCode is the clock ticker from SetServerTime and
    /// _timerCode2 is the delayed server-time request from Enable; Dormancy removes both.
    /// </summary>
    private int _timerCode,_timerCode2;

    protected override void Start()
    {
        Init();
        SetSoundAndMusic();
        base.Start();
    }

    protected override void Enable()
    {
        // SetLanguage writes to mLabLanguage, which Init assigns.
        SetLanguage();
        // ReceiveAccountStatus takes no arguments and reads the bind state from DatabaseManager,
        // so that data must be stored before it is called.
        Client.Instance.ClientSender.RequsetAccountStatus();
        TimerCallBack CallBack = (value) =>
        {
            Client.Instance.ClientSender.RequsetServerTime();
        };
        // The server-time request is not sent at once but from a timer callback added with
        // arguments 1f and 1 (the clock in SetServerTime uses 1f and int.MaxValue). Its code is
        // kept so Dormancy can remove it.
        _timerCode2 = TimerManager.instance.Add(CallBack, 1f, 1, false);
    }

    protected override void Dormancy()
    {
        base.Dormancy();
        TimerManager.instance.Remove(_timerCode);
        TimerManager.instance.Remove(_timerCode2);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        // Children are looked up by path under this view. Init has to run before InitLanguage,
        // SetSettingInfo, SetLanguage and SetSoundAndMusic, because they all write through these
        // fields.
        _LabelBindStatus = GetChild("Top/Spr_bar5/LabelBindStatus").GetComponent<UILabel>();
        _titleLabel = GetChild("Top/Title/Label_Title").GetComponent<UILabel>();
        _musicLabel = GetChild("Top/Spr_bar1/Label").GetComponent<UILabel>();
        _soundLabel = GetChild("Top/Spr_bar2/Label").GetComponent<UILabel>();
        _bindAccountLabel = GetChild("Top/Spr_bar5/Label").GetComponent<UILabel>();
        _changenameLabel = GetChild("Top/Spr_nickname/Label").GetComponent<UILabel>();
        _changeLanLabel = GetChild("Top/Spr_bar3/Label").GetComponent<UILabel>();
        _likeOnFacebookLabel = GetChild("Bottom/Sprite/Label").GetComponent<UILabel>();
        _likeBtnLabel = GetChild("Bottom/Sprite/BtnGoto/LabelLike").GetComponent<UILabel>();
        _BtnLike = GetChild("Bottom/Sprite/BtnGoto");
        _BtnChangeNickname = GetChild("Top/Spr_nickname/Btn_ChangeNickname");
        _LabelNickname = GetChild("Top/Spr_nickname/Btn_ChangeNickname/LabelNickname").GetComponent<UILabel>();

        mBtnBack = this.GetChild("Top/TitleInfo/Btn_Back");
        mLabServerTime = this.GetChild<UILabel>("Lab_ServerTime");
        mBtnMusic = this.GetChild("Top/Spr_bar1/Btn_Music");
        mSprMusic = this.GetChild<UISprite>("Spr_Music");
        mBtnSoundEffect = this.GetChild("Top/Spr_bar2/Btn_SoundEffect");
        mSprSoundEffect = this.GetChild<UISprite>("Spr_SoundEffect");
        mBtnChangeLanguage = this.GetChild("Top/Spr_bar3/Btn_ChangeLanguage");
        mLabLanguage = this.GetChild("Top/Spr_bar3/Btn_ChangeLanguage/Label").GetComponent<UILabel>();
        mBtnAccount = this.GetChild("Top/Spr_bar5/Btn_Account");

        // UIEventListener.onClick passes the clicked GameObject to each handler.
        UIEventListener.Get(mBtnBack).onClick += OnClickBack;
        UIEventListener.Get(mBtnChangeLanguage).onClick += OnClickChangeLanguage;
        UIEventListener.Get(mBtnMusic).onClick += ChangeMusicVaule;
        UIEventListener.Get(mBtnSoundEffect.gameObject).onClick += ChangeSoundVaule;
        UIEventListener.Get(mBtnAccount).onClick += OnClickAccountDetail;
        UIEventListener.Get(_BtnChangeNickname).onClick += OnClickChangeNickname;
        UIEventListener.Get(_BtnLike).onClick += OnClickLike;
        // Captions are filled once here, while SetLanguage reruns on every Enable.
        InitLanguage();
        SetSettingInfo();
    }
    private UILabel mLabLanguage;
    /// <summary>
    /// Shows the stored language code as a display name: EN becomes English and CN the Chinese
    /// name. Any other code returns without touching the label, so its previous text stays.
    /// </summary>
    private void SetLanguage()
    {
        string lan = LanguageManager.Instance.language;
        if (lan == "EN")
        {
            mLabLanguage.text = "English";
            return;
        }
        else if (lan == "CN")
        {
            mLabLanguage.text = "简体中文";
            return;
        }
    }
    /// <summary>
    /// 点赞
    /// </summary>
    /// <param name="go"></param>
    private void OnClickLike(GameObject go)
    {
        string url = "https://fanpage.example/game/";
        // Hands a fixed page address to ExtendManager under ANDROID_FUNC_LIKE; the view does
        // nothing else with the click.
        ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_LIKE, url);
    }

    /// <summary>
    /// 改名按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickChangeNickname(GameObject go)
    {
        // The name view is shown first and the ShowKeyboard notification is sent second.
        // ThaneChangeNameView.ShowKeyboard focuses its input by setting isSelected.
        UIManager.Instance.ShowView<ThaneChangeNameView>("ThaneChangeNameView");
        UIManager.Instance.SendNotification("ShowKeyboard");
    }
    private void InitLanguage()
    {
        _titleLabel.text= LanguageManager.Instance.GetLanguage("SETTING_TITLE");
        _musicLabel.text = LanguageManager.Instance.GetLanguage("SETTING_MUSIC");
        _soundLabel.text = LanguageManager.Instance.GetLanguage("SETTING_SOUND");
        _bindAccountLabel.text = LanguageManager.Instance.GetLanguage("SETTING_BIND_ACCOUNT");
        _changenameLabel.text = LanguageManager.Instance.GetLanguage("SETTING_CHANGE_NAME");
        _changeLanLabel.text = LanguageManager.Instance.GetLanguage("ChangeLanguageTitle");
        _likeOnFacebookLabel.text = LanguageManager.Instance.GetLanguage("SETTING_FB_LIKE");
        _likeBtnLabel.text = LanguageManager.Instance.GetLanguage("SETTING_LIKE_BTN");
    }
    /// <summary>
    /// 设置昵称
    /// </summary>
    public void SetSettingInfo()
    {
        // Public so the nickname can be refreshed from the player database after Init has filled
        // it once.
        _LabelNickname.text = DatabaseManager.PlayerDatabase.Player.nickName;
    }

    /// <summary>
    /// 设置音效和音乐图片
    /// </summary>
    private void SetSoundAndMusic()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so 0 means enabled and an unset key
        // shows on; any non-zero value shows off.
        mSprMusic.spriteName = PlayerPrefs.GetInt("music") == 0 ? "on" : "off";
        mSprSoundEffect.spriteName = PlayerPrefs.GetInt("sound") == 0 ? "on" : "off";
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickBack(GameObject go)
    {
        // Back closes this view and opens MainUIView, whichever view opened settings.
        UIManager.Instance.HideView<AccountSettingsView>("AccountSettingsView");
        UIManager.Instance.ShowView<MainUIView>("MainUIView");
    }

    /// <summary>
    /// 切换语言按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickChangeLanguage(GameObject go)
    {
        // Settings hides itself while the language picker is shown; the picker's back button shows
        // this view again.
        UIManager.Instance.HideView<AccountSettingsView>("AccountSettingsView");
        UIManager.Instance.ShowView<ChangeLanguageView>("ChangeLanguageView");

    }
    /// <summary>
    /// 声音换皮
    /// </summary>
    /// <param name="go"></param>
    private void ChangeMusicVaule(GameObject go)
    {
        // Flips the stored flag: 0 becomes 1 and any other value becomes 0. For example, a stored
        // 1 becomes 0, which sets IsMusic true and the sprite to on. The value is read back from
        // PlayerPrefs, so SoundManager follows what was just written.
        PlayerPrefs.SetInt("music", PlayerPrefs.GetInt("music") == 0 ? 1 : 0);
        SoundManager.instance.IsMusic = PlayerPrefs.GetInt("music") == 0 ? true : false;
        // Only the music toggle calls CheckMusic on the player database; the sound toggle stops at
        // SoundManager and the sprites.
        DatabaseManager.PlayerDatabase.CheckMusic();
        SetSoundAndMusic();
    }

    /// <summary>
    /// 音效换皮
    /// </summary>
    /// <param name="go"></param>
    private void ChangeSoundVaule(GameObject go)
    {
        // Same flip as the music toggle: 0 (on) becomes 1 (off) and any other value becomes 0
        // (on).
        PlayerPrefs.SetInt("sound", PlayerPrefs.GetInt("sound") == 0 ? 1 : 0);
        SoundManager.instance.IsSound = PlayerPrefs.GetInt("sound") == 0 ? true : false;
        SetSoundAndMusic();
    }

    /// <summary>
    /// 账号详情
    /// </summary>
    /// <param name="go"></param>
    private void OnClickAccountDetail(GameObject go)
    {
        UIManager.Instance.HideView<AccountSettingsView>("AccountSettingsView");
        UIManager.Instance.ShowView<AccountDetailsSetting>("AccountDetailsSetting");
    }
    /// <summary>
    /// 更新绑定状态
    /// </summary>
    public void ReceiveAccountStatus()
    {
        // Colour and text depend only on IsAccountBind: green with ACCOUNT_IS_BIND when true, red
        // with ACCOUNT_IS_NOT_BIND otherwise.
        bool isBind = DatabaseManager.PlayerDatabase.IsAccountBind();
        if (isBind)
        {
            _LabelBindStatus.color = Color.green;
            _LabelBindStatus.text = LanguageManager.Instance.GetLanguage("ACCOUNT_IS_BIND");
        }
        else
        {
            _LabelBindStatus.color = Color.red;
            _LabelBindStatus.text = LanguageManager.Instance.GetLanguage("ACCOUNT_IS_NOT_BIND");
        }
    }
    /// <summary>
    /// 设置服务器时间
    /// </summary>
    /// <param name="timeStr"></param>
    public void SetServerTime(string timeStr)
    {
        // The raw string is shown first. If ParseExact throws FormatException on a string not in
        // yyyy-MM-dd HH:mm:ss form, the label still holds that string and no ticker is added.
        mLabServerTime.text = timeStr;
        DateTime serverTime = DateTime.ParseExact(timeStr, "yyyy-MM-dd HH:mm:ss", null);
        // The closure captures serverTime, advances it one second per call and reformats it.
        // Month, day, hour, minute and second are left-padded to two digits, so minute 5 and
        // second 9 render as 05 and 09, while the year is written unpadded.
        TimerCallBack CallBack = (value) =>
        {
            serverTime = serverTime.AddSeconds(1);
            mLabServerTime.text = string.Format("{0}-{1}-{2} {3}:{4}:{5}", serverTime.Year, serverTime.Month.ToString().PadLeft(2, '0'),
                serverTime.Day.ToString().PadLeft(2, '0'), serverTime.Hour.ToString().PadLeft(2, '0'),
                serverTime.Minute.ToString().PadLeft(2, '0'), serverTime.Second.ToString().PadLeft(2, '0'));
        };
        // Added with arguments 1f and int.MaxValue; the code is kept so Dormancy can remove the
        // ticker.
        _timerCode = TimerManager.instance.Add(CallBack, 1f, int.MaxValue, false);
    }
}
