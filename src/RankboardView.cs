/*
 * Shows one ranking at a time as rows of a scroll list. Opening the view listens for praise
 * success and requests the person ranking, and the Person and Alliance buttons request either list
 * again. The two set-data methods fill the header labels and turn each user or alliance into a
 * RankItem row. A praise success redraws the rows and rereads the praises left from
 * RankboardDatabase. Closing the view stops listening and empties the list, so each opening starts
 * again from a fresh request.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// 排行榜: the player ranking (2901; a player can be praised, 2902) or the alliance ranking (2903),
/// one at a time as RankItem rows of a ScrollController.
/// </summary>
[UI(Layer = UILayer.Default, CommandType = typeof(RankboardViewCommand))]
public class RankboardView : View, IMessage
{
    private ScrollController scrollCtl;
    private UILabel mLabMyRank;
    private UILabel mLabPraise;

    protected override void Start()
    {
        scrollCtl = GetChild("Center/RankScroll").GetComponent<ScrollController>();
        scrollCtl.AddPrefab("RankItem", ResourceManager.instance.GetABResource("View", "RankItem"));
        mLabMyRank = GetChild("Top/Lab_MyRank").GetComponent<UILabel>();
        mLabPraise = GetChild("Top/Lab_Praise").GetComponent<UILabel>();
        UIEventListener.Get(GetChild("TopLeft/Btn_Back")).onClick = OnClickBack;
        UIEventListener.Get(GetChild("Top/Btn_Person")).onClick = OnClickPerson;
        UIEventListener.Get(GetChild("Top/Btn_Alliance")).onClick = OnClickAlliance;
    }

    protected override void Enable()
    {
        // This registration is undone in Dormancy, so a hidden view does not react to praise
        // messages.
        Message.instance.Add((int)GameCmd.NOTIFICATION_PRAISE_USER_SUCC, this);
        Client.Instance.ClientSender.RequestUserRank();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove((int)GameCmd.NOTIFICATION_PRAISE_USER_SUCC, this);
        scrollCtl.Clear();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // The praised player's row loses its praise button.
        scrollCtl.Refresh();
        // The count is read from the stored UserRankData, which the praise has already changed,
        // not from the message data.
        mLabPraise.text = string.Format(LanguageManager.Instance.GetLanguage("RankPraiseNum"), DatabaseManager.RankboardDatabase.UserRankData.prase_num);
    }

    /// <summary>
    /// 个人排行: users sorted by rank, the player's own rank, the praises left and given.
    /// </summary>
    public void SetPersonScrollData(List<RankUser> users, int rank, int last, int praseNum)
    {
        mLabMyRank.text = string.Format(LanguageManager.Instance.GetLanguage("RankMyRank"), rank);
        mLabPraise.text = string.Format(LanguageManager.Instance.GetLanguage("RankPraiseNum"), praseNum);
        // ConvertAll turns the typed list into plain objects, so both rankings can share
        // SetScrollData.
        SetScrollData(users.ConvertAll<object>(delegate (RankUser one) { return one; }));
    }

    /// <summary>
    /// 联盟排行: the player's alliance is null when he has none.
    /// </summary>
    public void SetAllianceScrollData(List<RankAlliance> alliances, RankAlliance user)
    {
        mLabMyRank.text = string.Format(LanguageManager.Instance.GetLanguage("RankMyRank"), user != null ? user.rank_now.ToString() : "-");
        // The alliance ranking has no praises, so the label left over from the person ranking is
        // blanked.
        mLabPraise.text = string.Empty;
        SetScrollData(alliances.ConvertAll<object>(delegate (RankAlliance one) { return one; }));
    }

    private void SetScrollData(List<object> list)
    {
        scrollCtl.SetParent(scrollCtl.gameObject);
        List<ScrollData> datas = new List<ScrollData>();
        for (int i = 0; i < list.Count; i++)
        {
            // Every row uses the same prefab and size and carries its RankUser or RankAlliance
            // unchanged.
            datas.Add(new ScrollData("RankItem", 600, 100, list[i], -300));
        }
        scrollCtl.SetData(datas);
    }

    private void OnClickPerson(GameObject go)
    {
        Client.Instance.ClientSender.RequestUserRank();
    }

    private void OnClickAlliance(GameObject go)
    {
        Client.Instance.ClientSender.RequestAllianceRank();
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.ShowView<MainUIView>("MainUIView");
    }
}
