/*
 * Shows the alliance members as rows whose action buttons depend on the viewer's rank _status and
 * each member's rank, plus a settings block for leaders and vice leaders. ShowView stores the rank
 * and open state and draws everything. Enable redraws the members from the stored alliance info
 * whenever the view returns after ShowView has run. Every button either sends a request through
 * ClientSender or opens a sub-screen. This screen changes no stored data itself, so a change
 * appears only when it is drawn again.
 */
using Dragon;
using GameConstans;
using UnityEngine;

/// <summary>
/// Manages the player's alliance: the members with what the player's rank allows on each, and the
/// settings (flag, declaration, name, short name, language, open recruitment, power required).
/// </summary>
[UIAttribute(Layer = UILayer.Default, CommandType = typeof(AllianceManageViewCommand))]
public class AllianceManageView : View
{
    /// <summary>
    /// Keeps its default 0 until ShowView sets it; Enable uses that to tell that nothing has been
    /// drawn yet.
    /// </summary>
    private eAllianceStatus _status;
    /// <summary>
    /// The open state last given to ShowView; the open button asks for its opposite.
    /// </summary>
    private bool _isOpen;

    private GameObject _MemberItem;
    private UIGrid _Grid;
    private GameObject _Setting;
    private GameObject _BtnFlag;
    private GameObject _BtnName;
    private GameObject _BtnShortName;
    private UISprite _Flag;
    private UILabel _LanguageLab;
    private UILabel _OpenLab;
    private UIInput _InputPower;

    protected override void Start()
    {
        GetChild("Top/TitleInfo/Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE_MANAGE");
        _Grid = GetChild("Center/Members/Grid").GetComponent<UIGrid>();
        _MemberItem = GetChild("Center/Members/MemberItem");
        _Setting = GetChild("Center/Setting");
        _BtnFlag = GetChild("Center/Setting/Btn_Flag");
        _BtnName = GetChild("Center/Setting/Btn_Name");
        _BtnShortName = GetChild("Center/Setting/Btn_ShortName");
        _Flag = GetChild("Center/Setting/Btn_Flag/Flag").GetComponent<UISprite>();
        _LanguageLab = GetChild("Center/Setting/Btn_Language/Lab_Language").GetComponent<UILabel>();
        _OpenLab = GetChild("Center/Setting/Btn_Open/Lab_Open").GetComponent<UILabel>();
        _InputPower = GetChild("Center/Setting/Input_Power").GetComponent<UIInput>();
        _MemberItem.SetActive(false);

        UIEventListener.Get(GetChild("Top/TitleInfo/Btn_Back")).onClick += OnClickBack;
        UIEventListener.Get(GetChild("Bottom/Btn_Quit")).onClick += OnClickQuit;
        UIEventListener.Get(_BtnFlag).onClick += OnClickFlag;
        UIEventListener.Get(_BtnName).onClick += go => ShowModify(eModifySettingViewType.ModifyName);
        UIEventListener.Get(_BtnShortName).onClick += go => ShowModify(eModifySettingViewType.ModifyShortName);
        UIEventListener.Get(GetChild("Center/Setting/Btn_Declar")).onClick += go => ShowModify(eModifySettingViewType.ModifyDeclar);
        UIEventListener.Get(GetChild("Center/Setting/Btn_Language")).onClick += OnClickLanguage;
        UIEventListener.Get(GetChild("Center/Setting/Btn_Open")).onClick += OnClickOpen;
        UIEventListener.Get(GetChild("Center/Setting/Btn_AddMember")).onClick += OnClickAddMember;
        EventDelegate.Add(_InputPower.onSubmit, OnSubmitPower);
    }

    protected override void Enable()
    {
        // The member list follows the last alliance info, also after a sub-screen.
        if (_status != 0)
        {
            ShowMembers();
        }
    }

    public void ShowView(eAllianceStatus status, bool isOpen, int power, int flag)
    {
        _status = status;
        _isOpen = isOpen;
        bool leader = status == eAllianceStatus.Leader;
        // Vice leaders see the settings but not flag, name or short name, which only the leader
        // gets; plain members see no settings at all.
        _Setting.SetActive(leader || status == eAllianceStatus.Assistant);
        _BtnFlag.SetActive(leader);
        _BtnName.SetActive(leader);
        _BtnShortName.SetActive(leader);
        _Flag.spriteName = flag.ToString();
        _OpenLab.text = LanguageManager.Instance.GetLanguage(isOpen ? "ALLIANCE_OPEN_ON" : "ALLIANCE_OPEN_OFF");
        _InputPower.value = power.ToString();
        // The language is read from the stored alliance info, not passed in.
        UpdateLanguageSet(DatabaseManager.AllianceDatabase.MyAllianceData.info.language.BytesToString());
        ShowMembers();
    }

    public void UpdateLanguageSet(string language)
    {
        _LanguageLab.text = AllianceView.LanguageName(language);
    }

    private void ShowMembers()
    {
        _Grid.DestroyAllItemImmediately();
        long myUid = DatabaseManager.PlayerDatabase.Player.uid;
        foreach (AllianceMember member in DatabaseManager.AllianceDatabase.MyAllianceData.info.member_info)
        {
            GameObject item = (GameObject)GameObject.Instantiate(_MemberItem);
            item.SetActive(true);
            item.transform.Reset(_Grid.transform);
            item.name = "Member_" + member.uid;
            Transform t = item.transform;
            t.FindChild("Lab_Name").GetComponent<UILabel>().text = member.name.BytesToString();
            // The status text id is ALLIANCE_STATUS_ plus the member's numeric position, the same
            // number cast to eAllianceStatus below.
            t.FindChild("Lab_Status").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE_STATUS_" + member.position);
            t.FindChild("Lab_Power").GetComponent<UILabel>().text = member.power.ToString();
            eAllianceStatus other = (eAllianceStatus)member.position;
            bool self = member.uid == myUid;
            // A local copy per row, so each button's request carries its own member's uid.
            long uid = member.uid;
            SetButton(t, "Btn_Vice", CanAppoint(_status, other, self), () => Client.Instance.ClientSender.AppointViceLeader(uid));
            SetButton(t, "Btn_Demote", CanDemote(_status, other, self), () => Client.Instance.ClientSender.DemotedToMember(uid));
            SetButton(t, "Btn_Transfer", CanTransfer(_status, other, self), () => Client.Instance.ClientSender.TransferLeader(uid));
            SetButton(t, "Btn_Kick", CanKick(_status, other, self), () => Client.Instance.ClientSender.KickOutAlliance(uid));
            SetButton(t, "Btn_Replace", CanReplace(_status, other, self), () => Client.Instance.ClientSender.ReplaceLeader(uid));
        }
        _Grid.Reposition();
    }

    private void SetButton(Transform item, string name, bool shown, System.Action action)
    {
        GameObject btn = item.FindChild(name).gameObject;
        btn.SetActive(shown);
        // Assignment rather than += leaves one action on the button.
        UIEventListener.Get(btn).onClick = go => action();
    }

    // What a member of rank "me" may do to another member of rank "other": the leader appoints and
    // demotes vice leaders, hands the lead over and kicks anyone; a vice leader kicks plain members; a
    // member who is not the leader may put himself in the leader's place.
    private static bool CanAppoint(eAllianceStatus me, eAllianceStatus other, bool self)
    {
        // For example, a leader looking at a vice leader gets Demote, Transfer and Kick. A vice
        // leader looking at a plain member gets Kick only, and looking at the leader gets Replace
        // only. Every rule requires !self, so the viewer's own row never shows a button.
        return !self && me == eAllianceStatus.Leader && other == eAllianceStatus.Member;
    }

    private static bool CanDemote(eAllianceStatus me, eAllianceStatus other, bool self)
    {
        return !self && me == eAllianceStatus.Leader && other == eAllianceStatus.Assistant;
    }

    private static bool CanTransfer(eAllianceStatus me, eAllianceStatus other, bool self)
    {
        return !self && me == eAllianceStatus.Leader;
    }

    private static bool CanKick(eAllianceStatus me, eAllianceStatus other, bool self)
    {
        return !self && (me == eAllianceStatus.Leader || (me == eAllianceStatus.Assistant && other == eAllianceStatus.Member));
    }

    private static bool CanReplace(eAllianceStatus me, eAllianceStatus other, bool self)
    {
        // Any rank other than leader qualifies, plain members included.
        return !self && me != eAllianceStatus.Leader && other == eAllianceStatus.Leader;
    }

    private void ShowModify(eModifySettingViewType type)
    {
        // The modify screen is shown first, then told through Modify_Name which field it edits, as
        // the type's int value.
        UIManager.Instance.ShowView<ModifyDeclarationView>("ModifyDeclarationView");
        UIManager.Instance.SendNotification("Modify_Name", (int)type);
    }

    private void OnClickFlag(GameObject go)
    {
        UIManager.Instance.ShowView<AllianceModifyFlagView>("AllianceModifyFlagView");
        UIManager.Instance.SendNotification("Show_Alliance_Flag");
    }

    private void OnClickLanguage(GameObject go)
    {
        UIManager.Instance.ShowView<ModifyLanguageView>("ModifyLanguageView");
        UIManager.Instance.SendNotification("SET_ALLIANCE_LANGUAGE", DatabaseManager.AllianceDatabase.MyAllianceData.info.language.BytesToString());
    }

    private void OnClickOpen(GameObject go)
    {
        // Sends the opposite of the state last given to ShowView; neither _isOpen nor the label
        // changes here.
        Client.Instance.ClientSender.AllianceOpenCall(!_isOpen);
    }

    private void OnSubmitPower()
    {
        int power;
        // Text that is not a whole number, or is negative, sends nothing: "abc" and "-5" are
        // dropped, while "0" sends 0. The typed text stays in the field either way.
        if (int.TryParse(_InputPower.value, out power) && power >= 0)
        {
            Client.Instance.ClientSender.AlliancePowerRequired(power);
        }
    }

    private void OnClickAddMember(GameObject go)
    {
        UIManager.Instance.ShowView<AddAllianceMemberView>("AddAllianceMemberView");
        // The recommend list is requested right after the add screen opens, so it is filled when
        // the answer arrives.
        Client.Instance.ClientSender.RequestRefreshRecommendList();
    }

    private void OnClickQuit(GameObject go)
    {
        // Quitting passes the player's own uid.
        Client.Instance.ClientSender.QuitAlliance(DatabaseManager.PlayerDatabase.Player.uid);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<AllianceManageView>("AllianceManageView");
        UIManager.Instance.ShowView<AllianceView>("AllianceView");
    }
}
