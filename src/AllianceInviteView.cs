/*
 * Rebuilds the invitable players as rows that UIAllianceInviteItem fills, and keeps a seconds
 * counter _left. That counter drives both the refresh label and which refresh request the button
 * sends. Each new list restarts the countdown from the server's value, and the timer is cleared
 * when the view goes dormant.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// Players the alliance may invite (2801); the list is refreshed free when its countdown is over,
/// before that for a price (2803).
/// </summary>
[UIAttribute(Layer = UILayer.Default, CommandType = typeof(AllianceInviteViewCommand))]
public class AllianceInviteView : View
{
    private const string TIMER_KEY = "AllianceInviteRefresh";

    private UIGrid _Grid;
    private GameObject _InviteItem;
    private UILabel _RefreshLab;
    private int _left;

    protected override void Start()
    {
        GetChild("Top/TitleInfo/Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE_INVITE");
        _Grid = GetChild("Center/ScrollView/Grid").GetComponent<UIGrid>();
        _InviteItem = GetChild("Center/InviteItem");
        _RefreshLab = GetChild("Bottom/Btn_Refresh/Lab_Refresh").GetComponent<UILabel>();
        _InviteItem.SetActive(false);
        UIEventListener.Get(GetChild("Top/TitleInfo/Btn_Back")).onClick += OnClickBack;
        UIEventListener.Get(GetChild("Bottom/Btn_Refresh")).onClick += OnClickRefresh;
    }

    protected override void Dormancy()
    {
        TimerUtil.ClearTimer(TIMER_KEY);
    }

    /// <summary>
    /// refreshSecond is how long until the list may be refreshed free.
    /// </summary>
    public void ReceiveiInviteList(List<InviteUser> users, int refreshSecond)
    {
        _Grid.DestroyAllItemImmediately();
        foreach (InviteUser user in users)
        {
            GameObject item = (GameObject)GameObject.Instantiate(_InviteItem);
            item.SetActive(true);
            item.transform.Reset(_Grid.transform);
            item.name = "Invite_" + user.uid;
            item.GetComponent<UIAllianceInviteItem>().SetData(user);
        }
        _Grid.Reposition();

        // The old countdown is cleared before a new one starts, so two timers never decrement
        // _left together. A value of 0 or less starts none, and the label reads REFRESH at once.
        _left = refreshSecond;
        ShowRefresh();
        TimerUtil.ClearTimer(TIMER_KEY);
        if (refreshSecond > 0)
        {
            // Each tick takes one second off and redraws. From 90, the label counts down the
            // formatted time, and at 0 it reads REFRESH.
            TimerUtil.SetCountdownRepeat(refreshSecond, 1f, TIMER_KEY, () => { _left--; ShowRefresh(); });
        }
    }

    private void ShowRefresh()
    {
        _RefreshLab.text = _left > 0 ? TimerUtil.SecondsToFormatTime(_left) : LanguageManager.Instance.GetLanguage("REFRESH");
    }

    private void OnClickRefresh(GameObject go)
    {
        // While the countdown runs the button sends the paid refresh; after it ends, the free one.
        if (_left > 0)
        {
            Client.Instance.ClientSender.RequestAccInviteFresh();
        }
        else
        {
            Client.Instance.ClientSender.RequestRefreshInviteList();
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<AllianceInviteView>("AllianceInviteView");
        UIManager.Instance.ShowView<AllianceView>("AllianceView");
    }
}
