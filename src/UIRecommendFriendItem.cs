using UnityEngine;

/// <summary>
/// ShowInfo has no body, so SetItem only stores the player data and nothing on the row changes.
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

    }
}
