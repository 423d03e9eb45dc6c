using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 好友界面: the friends (UIMyFriendItem rows), a player searched by name who can be added
/// (UIRecommendFriendItem), and the ways to the friend requests and to the search among friends.
/// </summary>
[UI(Layer = UILayer.Default, CommandType = typeof(FriendViewCommand))]
public class FriendView : View
{
    private UIInput mInpSearch;
    private UILabel mLabNewNum;
    private UIGrid mGrid;
    private GameObject mMyFriendItem;
    private UIRecommendFriendItem mSearchItem;

    protected override void Start()
    {
        UIEventListener.Get(GetChild<UIButton>("Btn_Back").gameObject).onClick += OnClickBack;
        UIEventListener.Get(GetChild<UIButton>("Btn_NewFriend").gameObject).onClick += OnClickNewFriend;
        UIEventListener.Get(GetChild<UIButton>("Btn_Seek").gameObject).onClick += OnClickSeek;
        mLabNewNum = GetChild<UILabel>("Lab_NewNum");
        mInpSearch = GetChild<UIInput>("Inp_Search");
        EventDelegate.Add(mInpSearch.onSubmit, OnSubmitSearch);
        mGrid = GetChild<UIGrid>("Grid");
        // The row template stays inactive; rows are pooled copies of it.
        mMyFriendItem = GetChild("Center/ScrollView/MyFriendItem");
        mMyFriendItem.SetActive(false);
        mSearchItem = GetChild("Center/RecommendFriendItem").GetComponent<UIRecommendFriendItem>();
    }

    protected override void Enable()
    {
        Refresh();
    }

    /// <summary>
    /// 刷新好友、请求数和搜索结果
    /// </summary>
    public void Refresh()
    {
        // A hidden view is refreshed when it is shown again; rows made under it now would not wake.
        if (!mUIPrefab.activeSelf)
        {
            return;
        }
        List<OtherPlayerData> list = DatabaseManager.FriendDatabase.GetFriendList();
        List<Transform> rows = mGrid.GetChildList();
        for (int i = rows.Count - 1; i >= list.Count; i--)
        {
            PoolManager.Instance.PoolGo(rows[i].gameObject);
        }
        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = i < rows.Count ? rows[i].gameObject : PoolManager.Instance.GetGo(mMyFriendItem, mGrid.transform);
            go.GetComponent<UIMyFriendItem>().SetItem(list[i]);
        }
        mGrid.Reposition();

        mLabNewNum.text = DatabaseManager.FriendDatabase.GetNewFriendList().Count.ToString();

        OtherPlayerData search = DatabaseManager.FriendDatabase.SearchData;
        mSearchItem.gameObject.SetActive(search != null);
        if (search != null)
        {
            mSearchItem.SetItem(search);
        }
    }

    private void OnSubmitSearch()
    {
        DatabaseManager.FriendDatabase.SearchPlayer(mInpSearch.value);
    }

    private void OnClickNewFriend(GameObject go)
    {
        UIManager.Instance.ShowView<NewFriendView>("NewFriendView");
    }

    private void OnClickSeek(GameObject go)
    {
        UIManager.Instance.ShowView<SeekFriendView>("SeekFriendView");
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.ShowView<MainUIView>("MainUIView");
    }
}
