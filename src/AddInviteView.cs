/*
 * Shows a screen for adding alliance members, fed by a command class that listens for two
 * notifications. The command casts the notification's first argument to a list of
 * Dragon.RecommendUser and passes it to ReceiveRecommendInfo or ReceiveSearchInfo. Those methods
 * destroy the rows built last time, then clone a hidden template item once per user under the
 * grid. The Search and Refresh buttons only send client requests. Start must run before any list
 * arrives, because it looks up the grid and the template that the receive methods use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Both cases need View to be an AddAllianceMemberView and args[0] to be a List of
/// Dragon.RecommendUser; otherwise the casts throw.
/// </summary>
public class AddAllianceMemberViewCommand : SimpleCommand
{
    public const string RECOMMEND_MEMBER_INFO = "Recommend_Member_Info";
    public const string SEARCH_MEMBER_INFO = "Search_Member_Info";
    
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>(new string[]{RECOMMEND_MEMBER_INFO, SEARCH_MEMBER_INFO });
    }
    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case RECOMMEND_MEMBER_INFO:
                (this.View as AddAllianceMemberView).ReceiveRecommendInfo((List<Dragon.RecommendUser>)args[0]);
                break;
            case SEARCH_MEMBER_INFO:
                (this.View as AddAllianceMemberView).ReceiveSearchInfo((List<Dragon.RecommendUser>)args[0]);
                break;
            default:
                break;
        }
    }
}

[UIAttribute(Layer = UILayer.Secondary, CommandType = typeof(AddAllianceMemberViewCommand))]
public class AddAllianceMemberView : View
{
    private GameObject _BtnReturn;
    private GameObject _InviteItem;
    private GameObject _BtnSearch;
    private GameObject _BtnRefreshList;
    private UILabel _TitleLab;
    private UILabel _DiamondValueLab;
    private UIInput _InputSearch;

    private UIGrid _Grid;

    /// <summary>
    /// Holds only the cloned rows, not the template, so clearing never destroys the template needed
    /// for the next list.
    /// </summary>
    private List<GameObject> _MemberItems = new List<GameObject>();
    protected override void Start()
    {
        _Grid = GetChild("Center/ScrollView/Grid").GetComponent<UIGrid>();
        _BtnReturn = GetChild("Top/TitleInfo/Btn_Back");
        _BtnSearch = GetChild("Center/SearchInput/Btn_Agree");
        _BtnRefreshList = GetChild("Bottom/Btn_Refresh");
        _InviteItem = GetChild("Center/ScrollView/Grid/InviteItem");
        _TitleLab = this.GetChild<UILabel>("ViewTitle");
        _InputSearch = this.GetChild<UIInput>("SearchInput");
        _DiamondValueLab = this.GetChild<UILabel>("DiamondLab");
        UIEventListener.Get(_BtnReturn).onClick += OnClickReturn;
        UIEventListener.Get(_BtnSearch).onClick += OnClickSearch;
        UIEventListener.Get(_BtnRefreshList).onClick += OnClickRefresh;
        // Init goes last because it uses the input, title label and template found above.
        Init();
    }

    public void ReceiveRecommendInfo(List<Dragon.RecommendUser> memberList)
    {
        Debug.Log("recommend count  " + memberList.Count);
        // Clearing first means results replace the old rows: five shown rows and a three-user list
        // leave three rows.
        ClearMemebers();
        for (int i = 0; i < memberList.Count; i++)
        {
            var data = memberList[i];
            GameObject go = GameObject.Instantiate(_InviteItem) as GameObject;
            // The clone copies the template's inactive state set in Init, so it must be activated.
            go.SetActive(true);
            TransformUtil.Reset(go.transform, _Grid.transform);
            UIInviteItem item = go.GetComponent<UIInviteItem>();
            item.SetData(data);
            _MemberItems.Add(go);
        }
        // Reposition runs once, after every row is parented, so the grid lays out the full set.
        _Grid.Reposition();
        // Only recommend results refresh the diamond count from the player's Currency property;
        // search results leave it unchanged.
        _DiamondValueLab.text = string.Format("{0}", DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
    }
    public void ReceiveSearchInfo(List<Dragon.RecommendUser> memberList)
    {
        ClearMemebers();
        Debug.Log("search count  " + memberList.Count);
        for (int i = 0; i < memberList.Count; i++)
        {
            var data = memberList[i];
            GameObject go = GameObject.Instantiate(_InviteItem) as GameObject;
            go.SetActive(true);
            TransformUtil.Reset(go.transform, _Grid.transform);
            UIInviteItem item = go.GetComponent<UIInviteItem>();
            item.SetData(data);
            _MemberItems.Add(go);
        }
        _Grid.Reposition();
    }

    private void ClearMemebers()
    {
        for (int i = 0; i < _MemberItems.Count; i++)
        {
            // DestroyImmediate removes rows at once rather than at frame end, so the Reposition
            // that follows in the same call skips them.
            GameObject.DestroyImmediate(_MemberItems[i]);
        }
        _MemberItems.Clear();
    }

    private void Init()
    {
        _InputSearch.onValidate = OnNameValidate;
        _TitleLab.text = LanguageManager.Instance.GetLanguage("ADD_ALLIANCE_MEMBER");
        _InviteItem.SetActive(false);
    }

    private char OnNameValidate(string text, int charIndex, char addedChar)
    {
        // Returning the added character unchanged accepts every typed character.
        return addedChar;
    }

    void Update()
    {

    }

    private void OnClickReturn(GameObject go)
    {
        UIManager.Instance.HideView<AddAllianceMemberView>("AddAllianceMemberView");
        UIManager.Instance.ShowView<AllianceManageView>("AllianceManageView");
    }
    private void OnClickSearch(GameObject go)
    {
        // The raw input text is sent as is, even when empty.
        var name = _InputSearch.value;
        Client.Instance.ClientSender.RequestSearchPlayer(name);
    }

    private void OnClickRefresh(GameObject go)
    {
        Client.Instance.ClientSender.RequestRefreshRecommendList();
    }
}
