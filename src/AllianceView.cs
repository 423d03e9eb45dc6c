/*
 * Shows one alliance's flag, full name, leader, member count, summed power, language and
 * declaration from the AllianceInfo kept in _info. Below that it shows either the player's own
 * buttons or another alliance's apply state. ShowView picks the info and the mode, and RefreshInfo
 * redraws from _info on Enable and after setting changes. For the player's own alliance a news
 * request follows; the answer, or a single pushed item, fills the news grid. There, waiting join
 * applications get agree and refuse buttons for the leader and vice leaders. ShowSettingInfo
 * writes a changed setting into the stored alliance info and passes the settings on to the manage
 * screen.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// The alliance's page: the player's own (manage, help, invite, donation rank and the news) or another
/// alliance's, with an apply button.
/// </summary>
[UIAttribute(Layer = UILayer.Default, CommandType = typeof(AllianceViewCommand))]
public class AllianceView : View
{
    /// <summary>
    /// News type of a join application (AllianceNewsInfo.new_type); apply_res 0 means it waits for an
    /// answer. Each type n is told by the text ALLIANCE_NEWS_n with {0} a_name and {1} b_name (type 8:
    /// b joined).
    /// </summary>
    public const int NEWS_APPLY = 1;

    /// <summary>
    /// For the player's own alliance this is the stored MyAllianceData.info object itself, so
    /// setting changes written there show up on the next redraw.
    /// </summary>
    private AllianceInfo _info;
    private bool _isOther;

    private UILabel _NameLab;
    private UILabel _LeaderLab;
    private UILabel _MemberLab;
    private UILabel _PowerLab;
    private UILabel _LanguageLab;
    private UILabel _DeclarLab;
    private UISprite _Flag;
    private GameObject _Mine;
    private GameObject _Other;
    private GameObject _BtnApply;
    private GameObject _Applied;
    private GameObject _HelpTip;
    private GameObject _NewsItem;
    private UIGrid _NewsGrid;

    protected override void Start()
    {
        GetChild("Top/TitleInfo/Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE");
        _Flag = GetChild("Center/Info/Flag").GetComponent<UISprite>();
        _NameLab = GetChild("Center/Info/Lab_Name").GetComponent<UILabel>();
        _LeaderLab = GetChild("Center/Info/Lab_Leader").GetComponent<UILabel>();
        _MemberLab = GetChild("Center/Info/Lab_Member").GetComponent<UILabel>();
        _PowerLab = GetChild("Center/Info/Lab_Power").GetComponent<UILabel>();
        _LanguageLab = GetChild("Center/Info/Lab_Language").GetComponent<UILabel>();
        _DeclarLab = GetChild("Center/Info/Lab_Declar").GetComponent<UILabel>();
        _NewsGrid = GetChild("Center/News/Grid").GetComponent<UIGrid>();
        _NewsItem = GetChild("Center/News/NewsItem");
        _Mine = GetChild("Bottom/Mine");
        _Other = GetChild("Bottom/Other");
        _BtnApply = GetChild("Bottom/Other/Btn_Apply");
        _Applied = GetChild("Bottom/Other/Applied");
        _HelpTip = GetChild("Bottom/Mine/Btn_Help/HelpTip");
        _NewsItem.SetActive(false);

        UIEventListener.Get(GetChild("Top/TitleInfo/Btn_Back")).onClick += OnClickBack;
        UIEventListener.Get(GetChild("Bottom/Mine/Btn_Manage")).onClick += OnClickManage;
        UIEventListener.Get(GetChild("Bottom/Mine/Btn_Help")).onClick += OnClickHelp;
        UIEventListener.Get(GetChild("Bottom/Mine/Btn_Invite")).onClick += OnClickInvite;
        UIEventListener.Get(GetChild("Bottom/Mine/Btn_Donate")).onClick += OnClickDonate;
        UIEventListener.Get(_BtnApply).onClick += OnClickApply;
    }

    protected override void Enable()
    {
        // Coming back from a sub-screen shows the settings changed there.
        if (_info != null)
        {
            RefreshInfo();
        }
    }

    /// <summary>
    /// isOther false shows the player's own alliance (AllianceDatabase.MyAllianceData) and asks for its news.
    /// </summary>
    public void ShowView(bool isOther, AllianceInfo info)
    {
        _isOther = isOther;
        // For the player's own alliance the info argument is not used.
        _info = isOther ? info : DatabaseManager.AllianceDatabase.MyAllianceData.info;
        _Mine.SetActive(!isOther);
        _Other.SetActive(isOther);
        // Old news is cleared in both modes; another alliance's page never asks for news, so its
        // grid stays empty.
        _NewsGrid.DestroyAllItemImmediately();
        RefreshInfo();
        if (isOther)
        {
            // An open alliance takes an application as a join at once (ClientReceiver 2005).
            DatabaseManager.AllianceDatabase.SetIsOpen(info.is_public_apply);
            // The apply button or the applied mark follows the applied flag of the given info.
            UpdateApply();
        }
        else
        {
            setHelpTip();
            Client.Instance.ClientSender.RequestAllianceNews();
        }
    }

    private void RefreshInfo()
    {
        _Flag.spriteName = _info.flag.ToString();
        _NameLab.text = FullName(_info);
        _LeaderLab.text = LeaderName(_info);
        _MemberLab.text = _info.member_info.Count.ToString();
        // Power is the sum over members: members with 100, 250 and 50 show 400.
        int power = 0;
        foreach (AllianceMember m in _info.member_info)
        {
            power += m.power;
        }
        _PowerLab.text = power.ToString();
        _LanguageLab.text = LanguageName(_info.language.BytesToString());
        _DeclarLab.text = _info.declaration.BytesToString();
    }

    /// <summary>
    /// "[ABC]Name" when the alliance has a short name.
    /// </summary>
    public static string FullName(AllianceInfo info)
    {
        string shortName = info.short_name.BytesToString();
        // With no short name only the name itself is shown.
        return (shortName.Length > 0 ? "[" + shortName + "]" : string.Empty) + info.a_name.BytesToString();
    }

    public static string LeaderName(AllianceInfo info)
    {
        // The first member at leader position; an alliance without one shows an empty leader name.
        AllianceMember leader = info.member_info.Find(m => m.position == (int)eAllianceStatus.Leader);
        return leader != null ? leader.name.BytesToString() : string.Empty;
    }

    /// <summary>
    /// The text of an eLanguageType name; no language set gives an empty text.
    /// </summary>
    public static string LanguageName(string language)
    {
        return string.IsNullOrEmpty(language) ? string.Empty : LanguageManager.Instance.GetLanguage("LANGUAGE_" + language);
    }

    public void ReceiveNews(List<AllianceNewsInfo> news)
    {
        // A full list replaces whatever is shown, in the order received.
        _NewsGrid.DestroyAllItemImmediately();
        for (int i = 0; i < news.Count; i++)
        {
            AddNews(news[i]);
        }
        _NewsGrid.Reposition();
    }

    public void ReceiveNewNews(AllianceNewsInfo news)
    {
        // A pushed item is used only while the player's own alliance is on screen and the item
        // belongs to that alliance; any other is dropped.
        if (_info == null || _isOther || news.allianceid != _info.a_id)
        {
            return;
        }
        // It is added at the end, after the items already shown.
        AddNews(news);
        _NewsGrid.Reposition();
    }

    private void AddNews(AllianceNewsInfo news)
    {
        GameObject item = (GameObject)GameObject.Instantiate(_NewsItem);
        item.SetActive(true);
        item.transform.Reset(_NewsGrid.transform);
        item.name = "News" + _NewsGrid.transform.childCount;
        item.transform.FindChild("Lab_News").GetComponent<UILabel>().text = string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_" + news.new_type),
            news.a_name.BytesToString(), news.b_name.BytesToString());
        // Only the leader and the vice leaders answer an application that still waits.
        int position = DatabaseManager.AllianceDatabase.getMyAlliancePosition();
        bool answer = news.new_type == NEWS_APPLY && news.apply_res == 0
            && (position == (int)eAllianceStatus.Leader || position == (int)eAllianceStatus.Assistant);
        GameObject agree = item.transform.FindChild("Btn_Agree").gameObject;
        GameObject refuse = item.transform.FindChild("Btn_Refuse").gameObject;
        agree.SetActive(answer);
        refuse.SetActive(answer);
        // Both answers send the applicant's a_uid, true to accept and false to refuse; the
        // handlers are set even when the buttons are hidden.
        UIEventListener.Get(agree).onClick = go => Client.Instance.ClientSender.RequestAllowAllianceApply(news.a_uid, true);
        UIEventListener.Get(refuse).onClick = go => Client.Instance.ClientSender.RequestAllowAllianceApply(news.a_uid, false);
    }

    public void ShowSettingInfo(AllianceSettingResponse setting)
    {
        AllianceInfo info = DatabaseManager.AllianceDatabase.MyAllianceData.info;
        // Only the field named by set_type is copied from the response into the stored info.
        switch ((GameConstans.eAllianceSettingType)setting.set_type)
        {
            case GameConstans.eAllianceSettingType.Name:
                info.a_name = setting.a_name;
                // The player's own record carries the alliance name too, so it is updated along
                // with the info.
                DatabaseManager.PlayerDatabase.SetPlayerAllianceName(setting.a_name.BytesToString());
                break;
            case GameConstans.eAllianceSettingType.Flag:
                // The flag chosen in AllianceModifyFlagView (its icon), as ClientReceiver keeps it.
                info.flag = DatabaseManager.AllianceDatabase.curFlagId;
                DatabaseManager.PlayerDatabase.SetPlayerAllianceFlag(info.flag);
                break;
            case GameConstans.eAllianceSettingType.ShortName:
                info.short_name = setting.a_short_name;
                break;
            case GameConstans.eAllianceSettingType.Declar:
                info.declaration = setting.declaration;
                break;
            case GameConstans.eAllianceSettingType.Public:
                info.is_public_apply = setting.is_public_apply;
                break;
            case GameConstans.eAllianceSettingType.Power:
                info.apply_power = setting.apply_power;
                break;
            case GameConstans.eAllianceSettingType.Language:
                info.language = setting.language;
                UIManager.Instance.SendNotification("ALLIANCE_LANGUAGE_SETTING", info.language.BytesToString());
                UIManager.Instance.SendNotification("SET_ALLIANCE_LANGUAGE", info.language.BytesToString());
                break;
        }
        // The manage screen shows the stored settings again.
        SendManageInfo(info);
        // When another alliance is on screen the stored info still changes, but the page is not
        // redrawn.
        if (!_isOther)
        {
            RefreshInfo();
        }
    }

    private void SendManageInfo(AllianceInfo info)
    {
        // The values go in the order position, open state, required power, flag.
        UIManager.Instance.SendNotification("Show_Alliance_Set", DatabaseManager.AllianceDatabase.getMyAlliancePosition(),
            info.is_public_apply, info.apply_power, info.flag);
    }

    /// <summary>
    /// The application went through: the alliance is marked applied.
    /// </summary>
    public void RefreshApplyBtn()
    {
        if (_isOther)
        {
            // For another alliance _info is the object passed to ShowView, so the mark is set on
            // that object.
            _info.applied = true;
            UpdateApply();
        }
    }

    private void UpdateApply()
    {
        _BtnApply.SetActive(!_info.applied);
        _Applied.SetActive(_info.applied);
    }

    public void setHelpTip()
    {
        // The tip shows while the AllianceHelp track point count is above zero.
        _HelpTip.SetActive(DatabaseManager.TrackPointDatabase.GetPoint(ePointType.AllianceHelp) > 0);
    }

    private void OnClickApply(GameObject go)
    {
        Client.Instance.ClientSender.JoinAlliance(_info.a_id, string.Empty);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<AllianceView>("AllianceView");
        // Another alliance's page returns to the alliance list; the player's own page returns to
        // the main screen.
        if (_isOther)
        {
            UIManager.Instance.ShowView<JoinAllianceView>("JoinAllianceView");
        }
        else
        {
            UIManager.Instance.ShowView<MainUIView>("MainUIView");
        }
    }

    private void OnClickManage(GameObject go)
    {
        UIManager.Instance.ShowView<AllianceManageView>("AllianceManageView");
        // The manage screen gets its rank, open state, required power and flag by notification
        // right after it is shown.
        SendManageInfo(_info);
    }

    private void OnClickHelp(GameObject go)
    {
        UIManager.Instance.ShowView<AllianceHelpView>("AllianceHelpView");
        // The help screen opens first and is filled when the requested list arrives.
        Client.Instance.ClientSender.RequestAllianceHelpList();
    }

    private void OnClickInvite(GameObject go)
    {
        UIManager.Instance.ShowView<AllianceInviteView>("AllianceInviteView");
        // Likewise, the invite screen opens before its list is requested.
        Client.Instance.ClientSender.RequestInviteList();
    }

    private void OnClickDonate(GameObject go)
    {
        UIManager.Instance.ShowView<AllianceDonateRankView>("AllianceDonateRankView");
        // The donation rank sends no request; a notification makes it draw from stored data.
        UIManager.Instance.SendNotification("Show_Donate_Rank");
    }
}
