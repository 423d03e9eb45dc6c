/*
 * Shows the pending friend requests as pooled rows and acts on them one at a time. Enable rebuilds
 * every row from the friend database each time the view is enabled, after handing the old rows
 * back to PoolManager. mRows maps each request to its row, so UpdateList can find the row to drop
 * or update.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 新的好友: the friend requests received (UINewFriendItem rows), accepted or refused one by one.
/// </summary>
[UI(Layer = UILayer.Default, CommandType = typeof(NewFriendViewCommand))]
public class NewFriendView : View
{
    private UIGrid mGrid;
    private GameObject mNewFriendItem;
    private Dictionary<OtherPlayerData, GameObject> mRows = new Dictionary<OtherPlayerData, GameObject>();

    protected override void Start()
    {
        UIEventListener.Get(GetChild<UIButton>("Btn_Back").gameObject).onClick += OnClickBack;
        mGrid = GetChild<UIGrid>("Grid");
        mNewFriendItem = GetChild("Center/ScrollView/NewFriendItem");
        // The hidden template is only copied through GetGo and never shown itself.
        mNewFriendItem.SetActive(false);
    }

    protected override void Enable()
    {
        List<OtherPlayerData> list = DatabaseManager.FriendDatabase.GetNewFriendList();
        // Old rows go back to the pool first, so re-enabling does not stack duplicate rows.
        foreach (GameObject row in mRows.Values)
        {
            PoolManager.Instance.PoolGo(row);
        }
        mRows.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = PoolManager.Instance.GetGo(mNewFriendItem, mGrid.transform);
            go.GetComponent<UINewFriendItem>().SetItem(list[i]);
            // Add throws if the list holds the same OtherPlayerData twice.
            mRows.Add(list[i], go);
        }
        mGrid.Reposition();
    }

    /// <summary>
    /// Accept sends the acceptance, Delete refuses and drops the row, Accepted (the server's
    /// confirmation) leaves the row without its accept button.
    /// </summary>
    public void UpdateList(eNewFriendOperate operate, OtherPlayerData data)
    {
        switch (operate)
        {
            case eNewFriendOperate.Accept:
                DatabaseManager.FriendDatabase.AcceptFriend(data);
                break;
            case eNewFriendOperate.Delete:
                DatabaseManager.FriendDatabase.RefuseFriend(data);
                // The indexer throws when data has no row.
                PoolManager.Instance.PoolGo(mRows[data]);
                mRows.Remove(data);
                mGrid.Reposition();
                break;
            case eNewFriendOperate.Accepted:
                GameObject row;
                // A confirmation for a row that is no longer shown is ignored.
                if (mRows.TryGetValue(data, out row))
                {
                    row.GetComponent<UINewFriendItem>().AcceptSucceed();
                }
                break;
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.ShowView<FriendView>("FriendView");
    }
}
