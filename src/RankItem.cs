/*
 * Fills one pooled ranking row from its ScrollData. A RankUser shows rank, name and level with a
 * praise button; any other data is cast to RankAlliance and shows members over the limit and
 * honour, with the button hidden. Awake caches the labels and wires the button, SetData fills and
 * shows the row, Clear hides it before ScrollItem's own clearing, and a praise click sends the
 * stored user's uid.
 */
using Dragon;
using UnityEngine;

/// <summary>
/// 排行榜的一行: a player (RankUser, who can be praised) or an alliance (RankAlliance).
/// </summary>
public class RankItem : ScrollItem
{
    private UILabel mLabRank;
    private UILabel mLabName;
    private UILabel mLabInfo;
    private GameObject mBtnPraise;
    private RankUser mUser;

    private void Awake()
    {
        mLabRank = transform.FindChild("Lab_Rank").GetComponent<UILabel>();
        mLabName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        mLabInfo = transform.FindChild("Lab_Info").GetComponent<UILabel>();
        mBtnPraise = transform.FindChild("Btn_Praise").gameObject;
        UIEventListener.Get(mBtnPraise).onClick = OnClickPraise;
    }

    public override void SetData(ScrollData data)
    {
        // "as" yields null for an alliance row, which picks the else branch; mUser then stays
        // null, and the praise button is hidden for it.
        mUser = data.data as RankUser;
        if (mUser != null)
        {
            mLabRank.text = mUser.rank.ToString();
            mLabName.text = GameUtils.BytesToString(mUser.nickname);
            mLabInfo.text = "Lv." + mUser.level;
            // A player is praised once, and never by himself.
            mBtnPraise.SetActive(mUser.praise == 0 && mUser.uid != DatabaseManager.PlayerDatabase.Player.uid);
        }
        else
        {
            RankAlliance alliance = (RankAlliance)data.data;
            mLabRank.text = alliance.rank_now.ToString();
            mLabName.text = GameUtils.BytesToString(alliance.aname);
            // Shows e.g. "12/50  3400": current members over the limit, two spaces, then honour.
            mLabInfo.text = alliance.current + "/" + alliance.limit + "  " + alliance.honor;
            mBtnPraise.SetActive(false);
        }
        // Rows are shown only once filled, matching Clear, which hides them.
        gameObject.SetActive(true);
    }

    public override void Clear()
    {
        gameObject.SetActive(false);
        base.Clear();
    }

    private void OnClickPraise(GameObject go)
    {
        // Only the request is sent; the row itself is unchanged, so the button stays until SetData
        // runs again.
        Client.Instance.ClientSender.RequestPraiseUser(mUser.uid);
    }
}
