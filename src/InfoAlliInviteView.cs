/*
 * Lists the pending alliance invitations from AllianceDatabase, each with accept and refuse
 * buttons that send its alliance id. On enable it draws the cached list and asks the server again;
 * every AlliInvite message redraws it.
 */
using Dragon;
using UnityEngine;

/// <summary>
/// Invitations the player has received from alliances (2805): accept joins (2806), refuse drops it
/// (2807). The list is drawn again whenever AllianceDatabase changes it (Msg 9012).
/// </summary>
[UIAttribute(Layer = UILayer.Secondary)]
public class InfoAlliInviteView : View, IMessage
{
    private UIGrid _Grid;
    private GameObject _InviteItem;
    private GameObject _EmptyLab;

    protected override void Start()
    {
        GetChild("Center/Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE_INVITE_LETTER");
        _Grid = GetChild("Center/ScrollView/Grid").GetComponent<UIGrid>();
        _InviteItem = GetChild("Center/InviteItem");
        _EmptyLab = GetChild("Center/Lab_Empty");
        _EmptyLab.GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE_INVITE_NONE");
        _InviteItem.SetActive(false);
        UIEventListener.Get(GetChild("Center/Btn_Back")).onClick += go => UIManager.Instance.HideView(WindowName.InfoAlliInviteView);
        // Registered in Start and removed in Destroy, paired so no message reaches a destroyed
        // view.
        Message.instance.Add(MsgCMD.AlliInvite, this);
    }

    protected override void Enable()
    {
        ShowList();
        Client.Instance.ClientSender.SendRequestInvite();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        ShowList();
    }

    private void ShowList()
    {
        // Old rows are destroyed, not pooled, before every redraw.
        _Grid.DestroyAllItemImmediately();
        foreach (AllianceInvite invite in DatabaseManager.AllianceDatabase.GetInviteList())
        {
            GameObject item = (GameObject)GameObject.Instantiate(_InviteItem);
            item.SetActive(true);
            item.transform.Reset(_Grid.transform);
            item.name = "Invite" + _Grid.transform.childCount;
            item.transform.FindChild("Lab_Name").GetComponent<UILabel>().text = invite.aname.BytesToString();
            // Copied into a local for each invitation so each button's lambda sends its own
            // alliance id.
            string aid = invite.aid;
            UIEventListener.Get(item.transform.FindChild("Btn_Accept").gameObject).onClick = go => Client.Instance.ClientSender.SendAcceptInvite(aid);
            UIEventListener.Get(item.transform.FindChild("Btn_Refuse").gameObject).onClick = go => Client.Instance.ClientSender.SendRefuseInvite(aid);
        }
        _Grid.Reposition();
        // The empty notice shows only when no row was built.
        _EmptyLab.SetActive(_Grid.transform.childCount == 0);
    }

    public override void Destroy()
    {
        // Unregisters before the base teardown.
        Message.instance.Remove(MsgCMD.AlliInvite, this);
        base.Destroy();
    }
}
