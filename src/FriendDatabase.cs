using System.Collections.Generic;
using Dragon;

/// <summary>
/// The player's friends, the friend requests received and the player last found by name. The
/// server sends no friend list in this version, so the friends are those added or accepted in this
/// session. A friend reply carries no uid, so the player of the request on its way is kept for it.
/// </summary>
public class FriendDatabase
{
    private List<OtherPlayerData> friendList;
    private List<OtherPlayerData> newFriendList;
    private OtherPlayerData operateData;

    /// <summary>
    /// 最近一次搜索到的玩家
    /// </summary>
    public OtherPlayerData SearchData { get; private set; }

    public FriendDatabase()
    {
        friendList = new List<OtherPlayerData>();
        newFriendList = new List<OtherPlayerData>();
    }

    public List<OtherPlayerData> GetFriendList()
    {
        return friendList;
    }

    public List<OtherPlayerData> GetNewFriendList()
    {
        return newFriendList;
    }

    public void SearchPlayer(string nickname)
    {
        if (!string.IsNullOrEmpty(nickname))
        {
            Client.Instance.ClientSender.RequestSearchPlayer(nickname);
        }
    }

    public void RecvSearchPlayer(BaseInfo info)
    {
        SearchData = ToPlayerData(info);
        UIManager.Instance.SendNotification(FriendViewCommand.REFRESH_FRIEND);
    }

    public void AddFriend(OtherPlayerData data)
    {
        operateData = data;
        Client.Instance.ClientSender.AddFriend(data.UID);
    }

    public void AcceptFriend(OtherPlayerData data)
    {
        operateData = data;
        Client.Instance.ClientSender.AccecpFriendRequest(data.UID);
    }

    /// <summary>
    /// 添加或接受成功：成为好友
    /// </summary>
    public void AddFriendBack()
    {
        if (operateData == null)
        {
            return;
        }
        operateData.FriendState = eFriendState.Added;
        if (newFriendList.Remove(operateData))
        {
            UIManager.Instance.SendNotification(NewFriendViewCommand.ACCEPT_FRIEND, new object[] { eNewFriendOperate.Accepted, operateData });
        }
        if (Find(friendList, operateData.UID) == null)
        {
            friendList.Add(operateData);
            friendList.Sort(OtherPlayerData.SortByVIPLevelAndName);
        }
        operateData = null;
        UIManager.Instance.SendNotification(FriendViewCommand.REFRESH_FRIEND);
    }

    /// <summary>
    /// 拒绝好友请求（服务器没有拒绝的消息，只从列表移除）
    /// </summary>
    public void RefuseFriend(OtherPlayerData data)
    {
        newFriendList.Remove(data);
        UIManager.Instance.SendNotification(FriendViewCommand.REFRESH_FRIEND);
    }

    public void DelFriend(OtherPlayerData data)
    {
        operateData = data;
        Client.Instance.ClientSender.DelFriend(data.UID);
    }

    public void DelFriendBack()
    {
        if (operateData == null)
        {
            return;
        }
        operateData.FriendState = eFriendState.None;
        friendList.Remove(operateData);
        operateData = null;
        UIManager.Instance.SendNotification(FriendViewCommand.REFRESH_FRIEND);
    }

    /// <summary>
    /// 收到好友请求，同一玩家只留一条
    /// </summary>
    public void RecvFriendRequest(BaseInfo info)
    {
        if (Find(newFriendList, info.uid) == null && Find(friendList, info.uid) == null)
        {
            OtherPlayerData data = ToPlayerData(info);
            data.newFriendDesc = LanguageManager.Instance.GetLanguage("NewFriendDesc");
            newFriendList.Add(data);
            UIManager.Instance.SendNotification(FriendViewCommand.REFRESH_FRIEND);
        }
    }

    /// <summary>
    /// A friend is found as the same data, so the search result shows it as added.
    /// </summary>
    private OtherPlayerData ToPlayerData(BaseInfo info)
    {
        OtherPlayerData data = Find(friendList, info.uid);
        if (data == null)
        {
            data = new OtherPlayerData();
            data.UID = info.uid;
            data.FriendState = eFriendState.None;
        }
        data.Name = GameUtils.BytesToString(info.nickname);
        data.Level = info.level;
        data.Exp = info.exp;
        data.HeadIcon = info.icon.ToString();
        return data;
    }

    private OtherPlayerData Find(List<OtherPlayerData> list, long uid)
    {
        return list.Find(delegate (OtherPlayerData one) { return one.UID == uid; });
    }
}
