/*
 * Shows one scout report, received as a SpyInfo through the SetReconInfoDetail message while the
 * view is active. Start caches the title, table and four section components and wires Back and
 * Delete; Enable and Dormancy add and remove the listener, and Dormancy also forgets the report.
 * SetData fills the title and player section, then switches the resource, tower and bolt sections
 * by whether the scouting was the player's own, succeeded and hit a castle, and re-lays the table.
 * Delete sends the report's id and returns to the war mail.
 */
using Dragon;
using UnityEngine;

/// <summary>
/// One scout report (8007 brings it): the player's own scouting with what was seen (resources,
/// arrow towers, bolts of a castle), or the warning that the player was scouted.
/// </summary>
[UIAttribute(Layer = UILayer.Default)]
public class ReconInfoDetailView : View, IMessage
{
    private UILabel titleLab;
    private UITable table;
    private ReconInfoDetailView_PlayerInfo playerInfo;
    private ReconInfoDetailView_ResourceInfo resourceInfo;
    private ReconInfoDetailView_TowerInfo towerInfo;
    private ReconInfoDetailView_DefenceWeaponInfo weaponInfo;
    /// <summary>
    /// The report on show, kept so Delete knows its spy_id; set by SetData and cleared in Dormancy.
    /// </summary>
    private SpyInfo spyInfo;

    protected override void Start()
    {
        titleLab = GetChild("Top/Lbl_Title").GetComponent<UILabel>();
        table = GetChild("Center/Table").GetComponent<UITable>();
        playerInfo = GetChild("Center/Table/PlayerInfo").GetComponent<ReconInfoDetailView_PlayerInfo>();
        resourceInfo = GetChild("Center/Table/ResourceInfo").GetComponent<ReconInfoDetailView_ResourceInfo>();
        towerInfo = GetChild("Center/Table/TowerInfo").GetComponent<ReconInfoDetailView_TowerInfo>();
        weaponInfo = GetChild("Center/Table/DefenceWeaponInfo").GetComponent<ReconInfoDetailView_DefenceWeaponInfo>();
        GetChild("Bottom/Btn_Delete/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("DELETE");
        UIEventListener.Get(GetChild("TopLeft/Btn_Back")).onClick = OnClickBack;
        UIEventListener.Get(GetChild("Bottom/Btn_Delete")).onClick = OnClickDelete;
    }

    protected override void Enable()
    {
        // The listener exists only while the view is active; Dormancy removes it again.
        Message.instance.Add(MsgCMD.SetReconInfoDetail, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(MsgCMD.SetReconInfoDetail, this);
        spyInfo = null;
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // data[0] must be a SpyInfo, since the cast throws on anything else.
        SetData((SpyInfo)data[0]);
    }

    private void SetData(SpyInfo spy)
    {
        spyInfo = spy;
        string name = GameUtils.BytesToString(spy.nickname);
        // The localised title is a format string taking the player name as {0}; the report or
        // warning title is chosen by is_spy.
        titleLab.text = string.Format(LanguageManager.Instance.GetLanguage(spy.is_spy ? "SpyReportTitle" : "SpyWarningTitle"), name);
        ReconDetail_BaseInfo baseInfo = new ReconDetail_BaseInfo();
        baseInfo.playerName = name;
        baseInfo.timeShow = WarInfoView.TimeText(spy.time);
        baseInfo.isRecon = spy.is_spy;
        baseInfo.isSuccess = spy.success;
        // spy.type is cast straight to ReconType; the castle sections below depend on it being
        // MainBase.
        baseInfo.reconType = (ReconType)spy.type;
        playerInfo.SetPlayerInfo(baseInfo, spy.res_type);

        // What was seen shows only in a successful scouting; towers and bolts belong to a castle.
        bool seen = spy.is_spy && spy.success;
        bool castle = seen && baseInfo.reconType == ReconType.MainBase;
        resourceInfo.gameObject.SetActive(seen);
        if (seen)
        {
            resourceInfo.SetResourceInfo(spy.total, spy.loot, spy.protect);
        }
        // Towers need a successful castle scouting and at least one tower; with an empty list the
        // section stays hidden.
        towerInfo.gameObject.SetActive(castle && spy.towers.Count > 0);
        // activeSelf reads the flag set on the line above, so this repeats that same condition.
        if (towerInfo.gameObject.activeSelf)
        {
            towerInfo.SetTowerInfo(spy.towers);
        }
        // Unlike towers, the bolt section shows for every successful castle scouting, whatever the
        // bolt values.
        weaponInfo.gameObject.SetActive(castle);
        if (castle)
        {
            weaponInfo.SetDefenceWeaponInfo(spy.bolt_level, spy.bolt, spy.bolt_limit);
        }
        // Runs after all the SetActive calls, so the table lays the sections out by their new
        // state.
        table.Reposition();
    }

    private void OnClickDelete(GameObject go)
    {
        // The delete request goes out and the view leaves at once, without waiting for a reply.
        Client.Instance.ClientSender.DelSpyInfoReq(spyInfo.spy_id);
        OnClickBack(go);
    }

    private void OnClickBack(GameObject go)
    {
        // Both Back and Delete end here, going back to the war mail list.
        UIManager.Instance.ShowView(WindowName.WarInfoView);
    }
}
