/*
 * A popup that filters the player's friend list by name as the user types. Init, run from Start,
 * finds the controls, wires the back, clear and search buttons and the input's change event, and
 * keeps the friend list. Each input change either rebuilds the results table from pooled item
 * objects or, when the text is empty, sends every row back to the pool. Enable refreshes the
 * currency label each time the view is shown, and Dormancy clears the input when the view is
 * hidden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIAttribute(Layer = UILayer.Pupop, CommandType = typeof(SeekFriendViewCommand))]
public class SeekFriendView : View
{
    #region 属性
    private UIButton mBtnBack;
    private UIInput mInpContent;
    private UIButton mBtnDelete;
    private UILabel mLabShowInput;
    private UIScrollView mScrollView;
    private UITable mTable;
    private UILabel mLabShowDiamond;
    private UIButton mBtnSeek;
    #endregion

    private GameObject mSeekMyFriendItem;
    private List<OtherPlayerData> mFriendList;
    private string inputValue;
    /// <summary>
    /// Collects the matches of one search. The fill loop dequeues exactly as many entries as were
    /// queued, so the queue is empty again afterwards.
    /// </summary>
    private Queue<OtherPlayerData> mSeekFriends = new Queue<OtherPlayerData>();
    private int friendsLen;
    private int len;
    private List<Transform> mTableChildList;

    protected override void Start()
    {
        Init();

        base.Start();
    }

    protected override void Enable()
    {
        mLabShowDiamond.text = MathUtil.ResourceCountConversion(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        base.Enable();
    }

	protected override void Dormancy ()
	{
		// Clearing the input here means the view reopens with an empty search box.
		mInpContent.value = string.Empty;
		base.Dormancy ();
	}

	private void Init()
    {
        mBtnBack = GetChild<UIButton>("Btn_Back");
        mScrollView = GetChild<UIScrollView>("UIScrollView");
        mTable = mScrollView.transform.GetComponentInChildren<UITable>();
        mInpContent = GetChild<UIInput>("Inp_Seek");
        mBtnDelete = GetChild<UIButton>("Btn_Delete");
        mLabShowInput = GetChild<UILabel>("Lab_ShowInput");
        mLabShowDiamond = GetChild<UISprite>("Spr_Diamond").transform.GetComponentInChildren<UILabel>();
        mSeekMyFriendItem = mScrollView.transform.FindChild("SeekMyFriendItem").gameObject;
        mSeekMyFriendItem.SetActive(false);
        mBtnSeek = GetChild<UIButton>("Btn_Seek");

        UIEventListener.Get(mBtnBack.gameObject).onClick += OnClickBack;
        UIEventListener.Get(mBtnDelete.gameObject).onClick += OnClickDeleteInput;
        UIEventListener.Get(mBtnSeek.gameObject).onClick += OnClickSeek;
        EventDelegate.Add(mInpContent.onChange, OnChangeInput);

        // The database's own list is kept, so friends added later are searched too.
        mFriendList = DatabaseManager.FriendDatabase.GetFriendList();
    }

    private void OnChangeInput()
    {
        inputValue = mInpContent.value;
        mLabShowInput.text = inputValue;
        // Non-empty text runs a search. Empty text clears the echo label and empties the table.
        if (!string.IsNullOrEmpty(inputValue))
        {
            ShowInquireFriends();
        }
        else
        {
            mLabShowInput.text = string.Empty;

            // Children are visited from the last index down, so the remaining indices stay valid
            // if pooling takes a child out of the table.
            for (int i = mTable.transform.childCount -1;i>=0; i--)
            {
                PoolManager.Instance.PoolGo(mTable.transform.GetChild(i).gameObject);
            }
            mTable.Reposition();
        }
    }

    /// <summary>
    /// 显示搜索出的好友
    /// </summary>
    private void ShowInquireFriends()
    {
        for (int i = 0; i < mFriendList.Count; i++)
        {
            // Matching is a case-insensitive substring test, so "ann" matches "Joanna". Every
            // friend whose name contains the text is queued, in list order.
            string temporary = mFriendList[i].Name.ToLower();
            if (temporary.Contains(inputValue.ToLower()))
            {
                mSeekFriends.Enqueue(mFriendList[i]);
            }
        }
        friendsLen = mSeekFriends.Count;
       
        mTableChildList = mTable.GetChildList();
        // Surplus rows go back to the pool. Example: 5 rows and 2 matches give len 3, so indices
        // 2, 1 and 0 are pooled and removed, leaving the last two rows for reuse.
        if (mTableChildList.Count > friendsLen)
        {
            len = mTableChildList.Count - friendsLen;
            for (int i =len-1;i>=0; i--)
            {
                PoolManager.Instance.PoolGo(mTableChildList[i].gameObject);
                mTableChildList.RemoveAt(i);
            }
        }
        GameObject go = null;
        UISeekMyFriendItem item = null;
        // Existing rows are reused first, and only the missing ones are taken from the pool under
        // mTable. With 2 rows and 4 matches, both rows are reused and two more are fetched.
        for (int i = 0; i < friendsLen; i++)
        {
            if (i < mTableChildList.Count)
            {
                go = mTableChildList[i].gameObject;
            }
            else
            {
                go = PoolManager.Instance.GetGo(mSeekMyFriendItem, mTable.transform);
            }
            item = go.GetComponent<UISeekMyFriendItem>();
            item.SetItem(mSeekFriends.Dequeue());
        }
        // Once filled, the table is laid out again and the scroll view is reset so the first match
        // is in view.
        mTable.Reposition();
        mTable.repositionNow = true;
        mScrollView.ResetPosition();
    }

    /// <summary>
    /// 返回我的好友界面
    /// </summary>
    /// <param name="go"></param>
    private void OnClickBack(GameObject go)
    {
        // Hides this popup and opens FriendView in its place.
        UIManager.Instance.HideView<SeekFriendView>("SeekFriendView");
        UIManager.Instance.ShowView<FriendView>("FriendView");
    }
    /// <summary>
    /// 清空输入信息
    /// </summary>
    /// <param name="go"></param>
    private void OnClickDeleteInput(GameObject go)
    {
        mInpContent.value = string.Empty;
    }

    /// <summary>
    /// 点击搜索按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickSeek(GameObject go)
    {
        if(!string.IsNullOrEmpty(inputValue))
        Debug.Log("搜索玩家："+inputValue);
        else
            Debug.Log("输入玩家昵称为空");

    }

}
