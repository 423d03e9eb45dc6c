/*
 * Lists war reports, scout reports and the war situation in one pooled grid, switched by three
 * tabs. Enable registers for three data messages, starts a one-second timer and asks the server
 * for all three lists. Refresh runs at once with what the databases hold and again on each
 * message: it returns every row to the pool, marks the chosen tab, adds one row per entry (war and
 * scout rows open their detail view and send it the entry), and shows the empty label when no row
 * was added. Dormancy removes the listeners, stops the timer and returns the rows.
 */
using System;
using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// The war mail: battle and collection reports (2509), scout reports (2550) and the war situation,
/// the marches coming at the player's side (2503), each on its tab. A report opens its detail.
/// </summary>
[UIAttribute(Layer = UILayer.Default)]
public class WarInfoView : View, IMessage
{
    /// <summary>
    /// These indexes follow the order of names in Start, so tabs[i] and tab agree.
    /// </summary>
    private const int TabWar = 0;
    private const int TabSpy = 1;
    private const int TabMilitary = 2;

    private UIGrid grid;
    private GameObject itemTemplate;
    private GameObject emptyObj;
    private UISprite[] tabs = new UISprite[3];
    private List<GameObject> items = new List<GameObject>();
    /// <summary>
    /// The selected tab, starting at TabWar; Dormancy does not reset it, so the view reopens on the
    /// last tab.
    /// </summary>
    private int tab;
    /// <summary>
    /// -1 means no timer is running; Dormancy sets it back after removing the timer.
    /// </summary>
    private int timeId = -1;

    protected override void Start()
    {
        grid = GetChild("Center/Grid").GetComponent<UIGrid>();
        itemTemplate = GetChild("Center/Grid/Item");
        emptyObj = GetChild("Center/Lbl_Empty");
        emptyObj.GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("WarInfoEmpty");
        GetChild("Top/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("WarInfoTitle");
        string[] names = { "Tab_War", "Tab_Spy", "Tab_Military" };
        for (int i = 0; i < names.Length; i++)
        {
            GameObject tabObj = GetChild("Top/" + names[i]);
            tabs[i] = tabObj.GetComponent<UISprite>();
            GetChild("Top/" + names[i] + "/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("WarInfo" + names[i]);
            // A copy of i for each pass, so each lambda keeps its own index rather than the loop
            // variable's final value, 3.
            int index = i;
            UIEventListener.Get(tabObj).onClick = go => { tab = index; Refresh(); };
        }
        // Alliance invitations count in the mail's red point (ePointType.Info), so the mail opens them too.
        GetChild("Top/Tab_Invite/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE_INVITE_LETTER");
        UIEventListener.Get(GetChild("Top/Tab_Invite")).onClick = go => UIManager.Instance.ShowView(WindowName.InfoAlliInviteView);
        UIEventListener.Get(GetChild("TopLeft/Btn_Back")).onClick = OnClickBack;
    }

    protected override void Enable()
    {
        Message.instance.Add(MsgCMD.RequestWarInfo, this);
        Message.instance.Add((int)GameCmd.NOTIFICATION_SPY_INFO, this);
        Message.instance.Add(MsgCMD.ReceiveMilitary, this);
        // The war situation counts down.
        timeId = TimerManager.instance.Add(value => { if (tab == TabMilitary) Refresh(); }, 1f);
        Client.Instance.ClientSender.SendBattleResult();
        Client.Instance.ClientSender.SpyInfoReq();
        Client.Instance.ClientSender.SendWarSituation();
        // Fills the grid from current database contents before any reply arrives.
        Refresh();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(MsgCMD.RequestWarInfo, this);
        Message.instance.Remove((int)GameCmd.NOTIFICATION_SPY_INFO, this);
        Message.instance.Remove(MsgCMD.ReceiveMilitary, this);
        TimerManager.instance.Remove(timeId);
        timeId = -1;
        // Rows go back to the pool while the view is hidden, so a reopened view starts from an
        // empty grid.
        ClearItems();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // Every message, whatever its cmd or data, simply rebuilds the current tab.
        Refresh();
    }

    /// <summary>
    /// A server time (seconds since 1970) as the local date and time.
    /// </summary>
    public static string TimeText(int time)
    {
        // E.g. time 86400 is 1970-01-02 00:00 UTC, then shown in the device's time zone.
        return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(time).ToLocalTime().ToString("yyyy-MM-dd HH:mm");
    }

    private void ClearItems()
    {
        for (int i = 0; i < items.Count; i++)
        {
            PoolManager.Instance.PoolGo(items[i]);
        }
        // Emptying the list makes AddItem number rows from Item0 again.
        items.Clear();
    }

    private void Refresh()
    {
        ClearItems();
        for (int i = 0; i < tabs.Length; i++)
        {
            // Only the chosen tab gets the selected sprite; the other two get the normal one.
            tabs[i].spriteName = i == tab ? "tab_select" : "tab_normal";
        }
        if (tab == TabWar)
        {
            foreach (WarInfoData data in DatabaseManager.WarInfoDatabase.ListWarInfo)
            {
                // A local per pass, so each click lambda captures its own report.
                WarInfoData report = data;
                AddItem(report.WarInfoListName, TimeText(report.DurationTimer), go =>
                {
                    // The detail view is opened by name string, then sent the report.
                    UIManager.Instance.ShowView("WarInfoDetailView");
                    Message.instance.Send((int)MessageId.MSG_Report_InfoDetail, report);
                });
            }
        }
        else if (tab == TabSpy)
        {
            foreach (SpyInfo info in DatabaseManager.BattleDatabase.SpyInfos)
            {
                SpyInfo spy = info;
                string title = LanguageManager.Instance.GetLanguage(spy.is_spy ? "SpyReportTitle" : "SpyWarningTitle");
                AddItem(string.Format(title, GameUtils.BytesToString(spy.nickname)), TimeText(spy.time), go =>
                {
                    UIManager.Instance.ShowView(WindowName.ReconInfoDetailView);
                    Message.instance.Send(MsgCMD.SetReconInfoDetail, spy);
                    // Opening a scout report also tells the server it was read.
                    Client.Instance.ClientSender.ReadSpyInfoReq(spy.spy_id);
                });
            }
        }
        else
        {
            foreach (WarSituationInfo info in DatabaseManager.MilitaryDatabase.GetSituations())
            {
                // Only the first attacker and defender are named; an empty side shows an empty
                // name.
                string attacker = info.attacker.Count > 0 ? GameUtils.BytesToString(info.attacker[0].nickname) : string.Empty;
                string defencer = info.defencer.Count > 0 ? GameUtils.BytesToString(info.defencer[0].nickname) : string.Empty;
                // Time left is info.last minus DatabaseManager.SysTime, e.g. 3725 shows 01:02:05
                // and a passed time shows 00:00:00; these rows get no click.
                AddItem(string.Format(LanguageManager.Instance.GetLanguage("MilitaryTitle"), attacker, defencer),
                    TimerUtil.SecondsToFormatTime(info.last - DatabaseManager.SysTime), null);
            }
        }
        // The empty label is shown only when the chosen tab added no row.
        emptyObj.SetActive(items.Count == 0);
        grid.Reposition();
    }

    private void AddItem(string title, string time, UIEventListener.VoidDelegate onClick)
    {
        GameObject item = PoolManager.Instance.GetGo(itemTemplate, grid.transform);
        // Names follow the order of adding: Item0, Item1 and so on.
        item.name = "Item" + items.Count;
        item.transform.FindChild("Lbl_Title").GetComponent<UILabel>().text = title;
        item.transform.FindChild("Lbl_Time").GetComponent<UILabel>().text = time;
        // Assigned rather than added, so a pooled row drops its old click; null leaves a
        // war-situation row without one.
        UIEventListener.Get(item).onClick = onClick;
        items.Add(item);
    }

    private void OnClickBack(GameObject go)
    {
        // Back hides this view and shows the main UI rather than the previous screen.
        UIManager.Instance.HideView(WindowName.WarInfoView);
        UIManager.Instance.ShowView(WindowName.MainUIView);
    }
}
