using UnityEngine;

/// <summary>
/// A player who can be added as a friend (the player found by name).
/// </summary>
public class UIRecommendFriendItem : MonoBehaviour
{
    private UISprite mSprIcon;
    private UISprite mSprVipIcon;
    private UILabel mLabFriName;
    private UILabel mLabDes;
    private UILabel mLabFriState;
    private UIButton mBtnAddFriend;

    private OtherPlayerData mFriendData;


    void Awake()
    {
        Init();
    }

    /// <summary>
    /// 初始化控件
    /// </summary>
    private void Init()
    {
        mSprIcon = transform.FindChild("Spr_Icon").GetComponent<UISprite>();
        mSprVipIcon = transform.FindChild("Spr_VipLv").GetComponent<UISprite>();
        mLabFriName = transform.FindChild("Lab_FriName").GetComponent<UILabel>();
        mLabDes = transform.FindChild("Lab_Des").GetComponent<UILabel>();
        mLabFriState = transform.FindChild("Lab_ShowFriendState").GetComponent<UILabel>();
        mBtnAddFriend = transform.FindChild("Btn_AddFriend").GetComponent<UIButton>();

        UIEventListener.Get(mBtnAddFriend.gameObject).onClick += OnClickAddFriend;
    }

    /// <summary>
    /// 添加好友
    /// </summary>
    /// <param name="go"></param>
    private void OnClickAddFriend(GameObject go)
    {
        DatabaseManager.FriendDatabase.AddFriend(mFriendData);
    }

    /// <summary>
    /// 设置项
    /// </summary>
    /// <param name="playerData"></param>
    public void SetItem(OtherPlayerData playerData)
    {
        mFriendData = playerData;
        ShowInfo();
    }

    /// <summary>
    /// 显示信息
    /// </summary>
    private void ShowInfo()
    {
        mSprVipIcon.gameObject.SetActive(mFriendData.IsActivaVIP);
        mSprVipIcon.spriteName = "Spr_" + mFriendData.VIPLevel;
        mLabFriName.text = mFriendData.Name;
        mLabDes.text = "Lv." + mFriendData.Level;
        // Only a player who is not yet a friend can be added.
        bool added = mFriendData.FriendState == eFriendState.Added;
        mBtnAddFriend.gameObject.SetActive(!added);
        mLabFriState.text = added ? LanguageManager.Instance.GetLanguage("FriendAdded") : string.Empty;
    }
}
