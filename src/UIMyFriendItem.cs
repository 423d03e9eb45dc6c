/*
 * One row of the player's own friend list that slides to reveal a delete button. Awake finds the
 * controls, adds the row's TweenPosition to TweenData's shared list, and wires delete to remove
 * this row's friend through the friend database. SetItem stores the data and shows the name and
 * VIP badge. A press sets the tween path from x 319 to 190 at the row's height and passes the
 * tween to TweenData. Horizontal drags then play the tween forward or back.
 */
using UnityEngine;

public class UIMyFriendItem : MonoBehaviour
{
    private UISprite mSprIcon;
    private UISprite mSprVipIcon;
    private UILabel mLabFriName;
    private UISprite mSprPlatForm;
    private UIButton mBtnDelete;

    private OtherPlayerData mFriendData;
    private TweenPosition mTween;
    private Vector3 pos;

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
        // Each row adds its tween to TweenData's shared list once, when Awake runs.
        TweenData.Instance.mTweenList.Add(mTween);

        mSprIcon = transform.FindChild("Spr_Icon").GetComponent<UISprite>();
        mSprVipIcon = transform.FindChild("Spr_VipLv").GetComponent<UISprite>();
        mLabFriName = transform.FindChild("Lab_FriName").GetComponent<UILabel>();
        mSprPlatForm = transform.FindChild("Spr_PlatForm").GetComponent<UISprite>();
        mBtnDelete = transform.FindChild("Btn_Delete").GetComponent<UIButton>();

        UIEventListener.Get(mBtnDelete.gameObject).onClick += OnClickDelete;
    }

    /// <summary>
    /// 删除好友
    /// </summary>
    /// <param name="go"></param>
    private void OnClickDelete(GameObject go)
    {
        DatabaseManager.FriendDatabase.DelFriend(mFriendData);
    }

    /// <summary>
    /// 设置项
    /// </summary>
    /// <param name="friendData"></param>
    public void SetItem(OtherPlayerData friendData)
    {
        mFriendData = friendData;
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
                // without, at y 0.
                mLabFriName.transform.localPosition = new Vector3(-30, 0, 0);
            }
        }
        else
        {
            if (mSprVipIcon.gameObject.activeSelf)
            {
                mSprVipIcon.gameObject.SetActive(false);

                mLabFriName.transform.localPosition = new Vector3(-90, 0, 0);
            }
        }
        mLabFriName.text = mFriendData.Name;
        // The platform sprite is always hidden.
        mSprPlatForm.gameObject.SetActive(false);
    }


    /// <summary>
    /// 进入聊天
    /// </summary>
    private void OnClick()
    {
        Debug.Log("进入聊天");
    }
    /// <summary>
    /// 长按 Tween
    /// </summary>
    /// <param name="pressed"></param>
    private void OnPress(bool pressed)
    {
        // pos keeps the position from the press, and OnDrag tests this stored x rather than the
        // live one.
        pos = transform.localPosition;
        pos.z = 0;

        // from is 319 and to is 190, so PlayForward slides the row to 190 and PlayReverse returns
        // it to 319. Using the row's current y keeps it in line.
        mTween.from = new Vector3(319,pos.y,pos.z);
        mTween.to = new Vector3(190, pos.y,pos.z);
        TweenData.Instance.FriendTweenPlayReverse(mTween);
    }

    private void OnDrag(Vector2 delta)
    {
        // A drag of more than 25 to the right while pos.x is under 300 plays the tween back toward
        // 319. A drag of more than 25 to the left while pos.x is over 200 plays it toward 190.
        // Smaller moves do nothing.
        if (delta.x > 25)
        {
            if (pos.x < 300)
            {
                mTween.PlayReverse();
            }
        }else if(delta.x<-25&&pos.x>200)
        {
            mTween.PlayForward();
        }
    }
}
