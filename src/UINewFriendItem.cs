/*
 * One row of incoming friend requests, with accept and reject buttons and the same slide behaviour
 * as friend-list rows. Awake finds the controls, adds the tween to TweenData's new-friend list and
 * wires both buttons. Each click sends an "AcceptFriend" notification carrying the operation and
 * this row's player. SetItem stores the data, shows the accept button, enables sliding, and fills
 * the name, VIP badge and description. After AcceptSucceed, a press plays the tween back and drags
 * are ignored.
 */
using UnityEngine;

public class UINewFriendItem : MonoBehaviour
{
    private UISprite mSprIcon;
    private UISprite mSprVipIcon;
    private UILabel mLabFriName;
    private UIButton mBtnDelete;
    private UIButton mBtnAccept;
    private UILabel mLabFriendState;
    private UILabel mLabDesc;
    private OtherPlayerData mFriendData;
    private TweenPosition mTween;
    private Vector3 pos;
    /// <summary>
    /// Set to true by SetItem and to false by AcceptSucceed. While false, OnDrag ignores drags and
    /// OnPress plays the tween back itself.
    /// </summary>
    private bool isTween;

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// 初始化控件
    /// </summary>
    private void Init()
    {
        mTween = transform.GetComponent<TweenPosition>();
        TweenData.Instance.mNewFriendTweens.Add(mTween);

        mSprIcon = transform.FindChild("Spr_Icon").GetComponent<UISprite>();
        mSprVipIcon = transform.FindChild("Spr_VipLv").GetComponent<UISprite>();
        mLabFriName = transform.FindChild("Lab_FriName").GetComponent<UILabel>();
        mBtnDelete = transform.FindChild("Btn_Delete").GetComponent<UIButton>();
        mBtnAccept = transform.FindChild("Btn_Accept").GetComponent<UIButton>();
        mLabFriendState = transform.FindChild("Lab_ShowFriendState").GetComponent<UILabel>();
        mLabDesc = transform.FindChild("Lab_Des").GetComponent<UILabel>();

        UIEventListener.Get(mBtnDelete.gameObject).onClick += OnClickDelete;
        UIEventListener.Get(mBtnAccept.gameObject).onClick += OnClickAccept;


    }

    /// <summary>
    /// 拒绝
    /// </summary>
    /// <param name="go"></param>
    private void OnClickDelete(GameObject go)
    {
		Debug.Log ("拒绝");
		// Receivers of "AcceptFriend" get an object array whose first element is the operation and
		// whose second is the player data.
		UIManager.Instance.SendNotification("AcceptFriend",new object[]{eNewFriendOperate.Delete,mFriendData});
    }
		
	/// <summary>
	/// 接受
	/// </summary>
	/// <param name="go"></param>
    private void OnClickAccept(GameObject go)
    {
		Debug.Log ("接受");
		UIManager.Instance.SendNotification("AcceptFriend",new object[]{eNewFriendOperate.Accept,mFriendData});
    }

    /// <summary>
    /// 设置项
    /// </summary>
    /// <param name="friendData"></param>
    public void SetItem(OtherPlayerData friendData)
    {
        mFriendData = friendData;
        isTween = true;

        // The accept button is shown again because AcceptSucceed may have hidden it on an earlier
        // use of this row.
        mBtnAccept.gameObject.SetActive(true);
        ShowInfo();
    }

    /// <summary>
    /// 显示信息
    /// </summary>
    private void ShowInfo()
    {
        //是否是VIP玩家
        if (mFriendData.IsActivaVIP)
        {
            mSprVipIcon.spriteName = "Spr_" + mFriendData.VIPLevel;
            if (!mSprVipIcon.gameObject.activeSelf)
            {
                mSprVipIcon.gameObject.SetActive(true);

                // The name moves only when the badge visibility flips: x -30 with the badge, -90
                // without, at y 14.
                mLabFriName.transform.localPosition = new Vector3(-30, 14, 0);
            }

        }
        else
        {
            if (mSprVipIcon.gameObject.activeSelf)
            {
                mSprVipIcon.gameObject.SetActive(false);

                mLabFriName.transform.localPosition = new Vector3(-90, 14, 0);
            }
        }
        mLabFriName.text = mFriendData.Name;

        mLabDesc.text = mFriendData.newFriendDesc;
    }

	/// <summary>
	/// 添加好友接受成功
	/// </summary>
	public void AcceptSucceed()
	{
		mBtnAccept.gameObject.SetActive (false);
		isTween = false;
	}

    /// <summary>
    /// 本来位置
    /// </summary>
    public void RestTween()
    {
        // Also run on every press. It sets the path from x 319 to 190 at the row's current y and
        // stores pos for OnDrag's checks.
        pos = transform.localPosition;
        pos.z = 0;

        mTween.from = new Vector3(319, pos.y, pos.z);
        mTween.to = new Vector3(190, pos.y, pos.z);
    }
    /// <summary>
    /// 长按 Tween
    /// </summary>
    /// <param name="pressed"></param>
    private void OnPress(bool pressed)
    {
        RestTween();
        // The tween goes to TweenData first. For a row whose request was accepted, it is then also
        // played back toward 319.
        TweenData.Instance.NewFriendTweenPlayReverse(mTween);
        if (!isTween)
        {
            mTween.PlayReverse();
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if (!isTween)
        {
            return;
        }
        // Same thresholds as the friend list: beyond 25 to the right with pos.x under 300 plays
        // back, beyond 25 to the left with pos.x over 200 plays forward.
        if (delta.x > 25)
        {
            if (pos.x < 300)
            {
                mTween.PlayReverse();
            }
        }
        else if (delta.x < -25 && pos.x > 200)
        {
            mTween.PlayForward();
        }
    }
}
