/*
 * One row of a player list with an add-friend button, showing the name, VIP badge, friend state
 * and alliance rank. Awake does nothing, so the controls are found lazily: SetItem stores the
 * data, and ShowInfo runs InitUnit the first time. ShowInfo then toggles the VIP badge, shifts the
 * name to match, and sets the state and rank texts from the data.
 */
using UnityEngine;

public class UIAllianceFriendItem : MonoBehaviour
{
    private UISprite mSprIcon;
    private UISprite mSprVipIcon;
    private UILabel mLabFriName;
    private UILabel mLabFriendState;
    private UILabel mLabStatus;
    private UIButton mBtnAddFriend;

    private OtherPlayerData mFriendData;


    void Awake()
    {
        
    }

    private void InitUnit()
    {
        mSprIcon = transform.FindChild("Spr_Icon").GetComponent<UISprite>();
        mSprVipIcon = transform.FindChild("Spr_VipLv").GetComponent<UISprite>();
        mLabFriName = transform.FindChild("Lab_FriName").GetComponent<UILabel>();
        mLabFriendState = transform.FindChild("Lab_ShowFriendState").GetComponent<UILabel>();
        mLabStatus = transform.FindChild("Lab_Status").GetComponent<UILabel>();
        mBtnAddFriend = transform.FindChild("Btn_AddFriend").GetComponent<UIButton>();

        UIEventListener.Get(mBtnAddFriend.gameObject).onClick += OnClickAddFriend;
    }

    private void OnClickAddFriend(GameObject go)
    {
        Debug.Log("发送添加好友请求");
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
        // A null mSprVipIcon doubles as the "not yet initialised" flag. Controls are found and the
        // click handler is added only once per item, not on every SetItem.
        if (mSprVipIcon == null)
        {
            InitUnit();
        }
        if (mFriendData.IsActivaVIP)
        {
            // The sprite name is built from the VIP level; for example, level 3 gives "Spr_3".
            mSprVipIcon.spriteName = "Spr_" + mFriendData.VIPLevel;
            // The name moves only when the badge's visibility changes: x -30 beside a visible
            // badge, -90 without one. The prefab's starting name position must therefore match the
            // badge's starting state.
            if (!mSprVipIcon.gameObject.activeSelf)
            {
                mSprVipIcon.gameObject.SetActive(true);

                mLabFriName.transform.localPosition=new Vector3(-30,16,0);
            }

        }
        else
        {
            if (mSprVipIcon.gameObject.activeSelf)
            {
                mSprVipIcon.gameObject.SetActive(false);

                mLabFriName.transform.localPosition = new Vector3(-90, 16, 0);
            }
        }
        mLabFriName.text = mFriendData.Name;
        // The add button is hidden for any state other than None and shown again for None, so a
        // reused item is reset.
        if (mFriendData.FriendState != eFriendState.None)
        {
            mBtnAddFriend.gameObject.SetActive(false);
            // Any state other than None and Added shows the pending-verification text.
            if (mFriendData.FriendState == eFriendState.Added)
            {
                mLabFriendState.text = "已添加";
            }
            else
            {
                mLabFriendState.text = "等待验证";
            }
        }
        else
        {
            mBtnAddFriend.gameObject.SetActive(true);
            mLabFriendState.text = "";
        }
        switch (mFriendData.AllianceStatus)
        {
            case eAllianceStatus.Leader:
                mLabStatus.text = "盟主";
                break;
            case eAllianceStatus.Assistant:
                mLabStatus.text = "副盟主";
                break;
            case eAllianceStatus.Member:
                mLabStatus.text = "成员";
                break;
            // A status not listed above shows the same text as Member.
            default:
                mLabStatus.text = "成员";
                break;
        }

    }
}
