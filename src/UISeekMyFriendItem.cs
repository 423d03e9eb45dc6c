/*
 * Fills one friend-search result entry from an OtherPlayerData. Awake looks up the child widgets,
 * then SetItem stores the data and draws it. Callers must not call SetItem before Awake has run,
 * because ShowInfo uses the widget fields.
 */
using UnityEngine;

/// <summary>
/// 搜索好友项
/// </summary>
public class UISeekMyFriendItem : MonoBehaviour 
{
    private UISprite mSprIcon;     // 头像
    private UISprite mSprVipIcon;  // Vip图标
    private UILabel mLabFriName;   // 好友昵称
    private UISprite mSprPlatForm; // 平台为PC的图标
    private OtherPlayerData mFriendData; // 好友数据

    void Awake()
    {
        Init();
    }

    // 初始化各数据
    void Init()
    {
        // Each named child must exist under this entry, since GetComponent is called on the lookup
        // result without a check.
        mSprIcon = transform.FindChild("Spr_Icon").GetComponent<UISprite>();
        mSprVipIcon = transform.FindChild("Spr_VipLv").GetComponent<UISprite>();
        mLabFriName = transform.FindChild("Lab_FriName").GetComponent<UILabel>();
        mSprPlatForm = transform.FindChild("Spr_PlatForm").GetComponent<UISprite>();
    }

    // 设置此项数据
    public void SetItem(OtherPlayerData friendData)
    {
        mFriendData = friendData;
        ShowInfo();
    }

    // 显示好友数据
    void ShowInfo()
    {
        // Vip图标显示
        if (mFriendData.IsActivaVIP)
        {
            // The sprite name is built from the level, e.g. VIP level 3 gives "Spr_3".
            mSprVipIcon.spriteName = "Spr_" + mFriendData.VIPLevel;
            // The name label moves only when the icon's visibility changes, so repeated SetItem
            // calls on a reused entry keep the layout consistent.
            if (!mSprVipIcon.gameObject.activeSelf)
            {
                mSprVipIcon.gameObject.SetActive(true);
                mLabFriName.transform.localPosition = new Vector3(-30, 13, 0);
            }
        }
        else
        {
            if (mSprVipIcon.gameObject.activeSelf)
            {
                mSprVipIcon.gameObject.SetActive(false);
                mLabFriName.transform.localPosition = new Vector3(-90, 13, 0);
            }
        }

        // 昵称
        mLabFriName.text = mFriendData.Name;

        // 平台显示隐藏
        mSprPlatForm.gameObject.SetActive(false);
    }

    /// <summary>
    /// NGUI click message; it only writes a log line.
    /// </summary>
    void OnClick()
    {
        Debug.Log("进入聊天");
    }
}
