/*
 * Detail panel for the player's own lord. Start finds the name, diamond label, slider and icon and
 * hooks four buttons. Each Enable, and ChangeNameSucceed, reloads the nickname and formatted
 * currency from the player database. The rename, icon and settings buttons open their views
 * without hiding this one; back hides it.
 */
using UnityEngine;

/// <summary>
/// 领主详情界面
/// </summary>
[UI(Layer = UILayer.Secondary, CommandType = typeof(ThaneDetailViewCommand))]
public class ThaneDetailView : View
{
    #region field
    private UIButton mBtnBack;
    private UIButton mBtnChangeName;
    private UIButton mBtnChangeIcon;
    private UIButton mBtnSet;
    private UILabel mLabName;
    private UILabel mLabShowDiamond;
    private UISlider mSliEXP;
    private UISprite mSprIcon;


    private UIButton mBtnWeapon;
    private UIButton mBtnClothes;
    private UIButton mBtnGlove;
    private UIButton mBtnRing;
    private UIButton mBtnCap;
    private UIButton mBtnShoes;
    private UIButton mBtnShoulder;
    private UIButton mBtnDecorate;
    #endregion
    #region base fun

    protected override void Start()
    {
        Init();
        base.Start();
    }
    protected override void Enable()
    {
        // Data is reread on every Enable rather than once in Start, so changes made in other views
        // show when the panel is shown again.
        UpdateView();
        base.Enable();
    }
    #endregion



    /// <summary>
    /// 获取界面组件 并添加事件
    /// </summary>
    private void Init()
    {
            mBtnBack = this.GetChild<UIButton>("BtnBack");
        mBtnChangeName = this.GetChild<UIButton>("Btn_ChangeName");
        mBtnChangeIcon = this.GetChild<UIButton>("Btn_ChangeIcon");
        mBtnSet = this.GetChild<UIButton>("Btn_Set");
        mLabName = this.GetChild<UILabel>("TitleLabel");
        // The diamond count is the first UILabel that GetComponentInChildren finds on Spr_Diamond
        // or its children.
        mLabShowDiamond = this.GetChild<UISprite>("Spr_Diamond").transform.GetComponentInChildren<UILabel>();
        mSliEXP = this.GetChild<UISlider>("Slider_EXP");
        mSprIcon = this.GetChild<UISprite>("Spr_Icon");

        UIEventListener.Get(this.mBtnBack.gameObject).onClick += this.OnClickBack;
        UIEventListener.Get(this.mBtnChangeName.gameObject).onClick += this.OnClickChangeName;
        UIEventListener.Get(this.mBtnChangeIcon.gameObject).onClick += this.OnClickChangeIcon;
        UIEventListener.Get(this.mBtnSet.gameObject).onClick += this.OnClickSet;
    }
    /// <summary>
    /// 初始化面板数据
    /// </summary>
    private void UpdateView()
    {
        mLabName.text = DatabaseManager.PlayerDatabase.Player.nickName;
        // The Currency property value is formatted by MathUtil.ResourceCountConversion before
        // display.
        mLabShowDiamond.text = MathUtil.ResourceCountConversion(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
    }


    #region 事件
    /// <summary>
    /// 更改名字按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickChangeName(GameObject go)
    {
        UIManager.Instance.ShowView<ThaneChangeNameView>("ThaneChangeNameView");
    }
    /// <summary>
    /// 更改头像按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickChangeIcon(GameObject go)
    {
        UIManager.Instance.ShowView<ThaneChangeIconView>("ThaneChangeIconView");
    }
    /// <summary>
    /// 设置按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickSet(GameObject go)
    {
        // Settings opens without hiding this view; the back button in AccountSettingsView shows
        // MainUIView and does not touch this one.
        UIManager.Instance.ShowView<AccountSettingsView>("AccountSettingsView");
    }
    /// <summary>
    /// 关闭按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<ThaneDetailView>("ThaneDetailView");
    }
    #endregion

    #region 后台返回函数
    /// <summary>
    /// Public refresh hook after a rename; it rereads the nickname, which
    /// ThaneChangeNameView.ChangeNameSucceed stores in the player database.
    /// </summary>
    public void ChangeNameSucceed()
    {
        UpdateView();
    }
    #endregion
}
