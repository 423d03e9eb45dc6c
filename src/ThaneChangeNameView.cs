/*
 * Rename popup. Init wires the input and buttons and starts the confirm button grey with its
 * collider off. Each edit of at least three characters asks the server whether the name is
 * allowed. ReceiveLegalInfo turns the button green only when the server agrees and NicknameIsLegal
 * also passes. On click, the rename is sent as free when mflag is 0, otherwise only if the diamond
 * check on changeNamePrice passes; ChangeNameSucceed then stores the name, notifies listeners and
 * closes.
 */
using System;
using UnityEngine;
/// <summary>
/// 修改名字界面
/// </summary>
[UI(Layer = UILayer.Pupop, CommandType = typeof(ThaneChangeNameViewCommand))]
public class ThaneChangeNameView : View
{
    #region field
    private GameObject _diamondGameObject;
    private UIButton mBtnBack;
    private UIInput mInpName;
    private UILabel mLabTipBottom;
    private UISprite mSprBool;
    private GameObject mBtnChangeName;
    private Transform mChangeLab;
    private GameObject mChangeSpr;
    #endregion

    private UILabel _titlelLabel,_inputDefaultLabel,_changeLabel;
    private bool IsHaveItem;
    private UILabel _consumLable;
    /// <summary>
    /// Set by SetFromRank and cleared on every Enable. When set, a click marks isRankChangeName in
    /// the player database.
    /// </summary>
    private bool _fromRank;

    #region base fun

    protected override void Start()
    {
        Init();
        base.Start();
    }
    protected override void Enable()
    {
        // Reset first, so a flag from an earlier opening does not carry over; a caller that wants
        // it must call SetFromRank after the view is enabled.
        _fromRank = false;
        InitGetItems();
        ShowLab();
        base.Enable();
    }
    #endregion
    /// <summary>
    /// 获取界面组件 并添加事件
    /// </summary>
    private void Init()
    {
        _titlelLabel = GetChild("Center/Spr_Bg/TitleLabel").GetComponent<UILabel>();
        _inputDefaultLabel = GetChild("Center/Spr_Bg/Inp_Name/Label").GetComponent<UILabel>();
        _changeLabel = GetChild("Center/Spr_Bg/Btn_ChangeName/Label").GetComponent<UILabel>();
        _consumLable= GetChild("Center/Spr_Bg/Btn_ChangeName/Wid_Show/Lab").GetComponent<UILabel>();
        _diamondGameObject = GetChild("Center/Spr_Bg/Btn_ChangeName/Wid_Show");

            mBtnBack = this.GetChild<UIButton>("Btn_Bg_Back");
        mInpName = this.GetChild<UIInput>("Inp_Name");
        mLabTipBottom = this.GetChild<UILabel>("Lab_TipBottom");
        mSprBool = this.GetChild<UISprite>("Spr_Bool");
        mBtnChangeName = GetChild("Center/Spr_Bg/Btn_ChangeName");
        mChangeLab = mBtnChangeName.transform.FindChild("Label");
        mChangeSpr = mBtnChangeName.transform.FindChild("Wid_Show").gameObject;

        UIEventListener.Get(this.mBtnBack.gameObject).onClick += this.OnClickBack;
        UIEventListener.Get(this.mBtnChangeName).onClick += this.OnClickChangeName;

        EventDelegate.Add(this.mInpName.onChange, OnChangeChangeName);
        this.mLabTipBottom.text = LanguageManager.Instance.GetLanguage("ThaneMsg1");
        // The confirm button starts grey with its collider disabled; only ReceiveLegalInfo turns
        // it green and enables the collider again.
        this.mBtnChangeName.GetComponent<UISprite>().spriteName = "bt_hui";
        this.mBtnChangeName.GetComponent<BoxCollider>().enabled = false;
       // The price is shown as configured text, while OnClickChangeName parses the same parameter
       // with Expand.ToInt for the diamond check.
       _consumLable.text= LanguageManager.Instance.GetParameter("changeNamePrice");
        _titlelLabel.text=LanguageManager.Instance.GetLanguage("SETTING_CHANGE_NAME");
        _inputDefaultLabel.text = LanguageManager.Instance.GetLanguage("CHANGE_NICKNAME_DEFAULT");
        _changeLabel.text = LanguageManager.Instance.GetLanguage("FREE");
    }

    private void ShowLab()
    {
        // mflag 0 shows the FREE caption and hides the diamond price; any other value swaps them.
        // This matches the branch OnClickChangeName takes.
        if (DatabaseManager.PlayerDatabase.Player.mflag == 0)
        {
            _changeLabel.gameObject.SetActive(true);
            _diamondGameObject.SetActive(false);
        }
        else
        {
            _changeLabel.gameObject.SetActive(false);
            _diamondGameObject.SetActive(true);
        }

        // The input is cleared on each Enable, so a name typed before closing is not kept.
        this.mInpName.value = string.Empty;
    }
    /// <summary>
    /// 唤起键盘
    /// </summary>
    public void ShowKeyboard()
    {
        // Setting isSelected gives the input field focus.
        this.mInpName.isSelected = true;
    }
    /// <summary>
    /// 根据道具信息修改按钮
    /// </summary>
    private void InitGetItems()
    {
    }
    #region 事件
    /// <summary>
    /// 修改名字界面的关闭按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<ThaneChangeNameView>("ThaneChangeNameView");
    }
    /// <summary>
    /// 点击改名按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickChangeName(GameObject go)
    {
        if (_fromRank)
        {
            // The rank flag is written to the player database before either price branch, even
            // when the diamond check then stops the request.
            DatabaseManager.PlayerDatabase.isRankChangeName = true;
        }
        if (DatabaseManager.PlayerDatabase.Player.mflag == 0)
        {
            // The second argument is false here and true in the paid branch. The last argument is
            // true on a click and false in the check OnChangeChangeName sends on each edit.
            Client.Instance.ClientSender.ChangeName(this.mInpName.value, false, IsHaveItem, true);
        }
        else
        {
            int CurrencyCount = Expand.ToInt(LanguageManager.Instance.GetParameter("changeNamePrice"));
            // Nothing is sent when CheckUpDiamond returns false, and this view shows no message of
            // its own in that case.
            bool isFull = MathUtil.CheckUpDiamond(CurrencyCount);
            if (isFull)
            {

                Debug.Log("改名");
                Client.Instance.ClientSender.ChangeName(this.mInpName.value, true, IsHaveItem, true);
            }
        }

    }
    /// <summary>
    /// 当输入框文字发生了变化
    /// </summary>
    private void OnChangeChangeName()
    {
        // Length counts UTF-16 characters, and fewer than three disables the button without asking
        // the server. For example, "ab" shows ThaneMsg2 and an empty field shows ThaneMsg1.
        if (this.mInpName.value.Length < 3)
        {
            this.mSprBool.spriteName = "kuang-fouren";
            this.mBtnChangeName.GetComponent<UISprite>().spriteName = "bt_hui";
            this.mBtnChangeName.GetComponent<BoxCollider>().enabled = false;
            if (mInpName.value.Length == 0)
            {
                mLabTipBottom.text = LanguageManager.Instance.GetLanguage("ThaneMsg1");
            }
            else
            {
                mLabTipBottom.text = LanguageManager.Instance.GetLanguage("ThaneMsg2");
            }
        }
        else
        {
            // Three or more characters go to the server, with the paid flag derived from mflag.
            // The button keeps its current state until ReceiveLegalInfo answers.
            Client.Instance.ClientSender.ChangeName(this.mInpName.value, (DatabaseManager.PlayerDatabase.Player.mflag == 0 ? false : true), IsHaveItem, false);
        }
    }
    #endregion

    #region 后台
    /// <summary>
    /// 接受用户名是否合法的消息
    /// </summary>
    public void ReceiveLegalInfo(bool bo)
    {

        // Server approval alone is not enough: NicknameIsLegal must also pass, or the button stays
        // grey and the tip text is left unchanged. A server refusal shows ThaneMsg3.
        if (bo)
        {
            if (NicknameIsLegal())
            {
                this.mLabTipBottom.text = LanguageManager.Instance.GetLanguage("ThaneMsg1");
                this.mSprBool.spriteName = "kuang-queren";
                this.mBtnChangeName.GetComponent<UISprite>().spriteName = "bt_lv";
                this.mBtnChangeName.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                this.mSprBool.spriteName = "kuang-fouren";
                this.mBtnChangeName.GetComponent<UISprite>().spriteName = "bt_hui";
                this.mBtnChangeName.GetComponent<BoxCollider>().enabled = false;

            }
        }
        else
        {
            this.mSprBool.spriteName = "kuang-fouren";
            this.mBtnChangeName.GetComponent<UISprite>().spriteName = "bt_hui";
            this.mBtnChangeName.GetComponent<BoxCollider>().enabled = false;
            mLabTipBottom.text = LanguageManager.Instance.GetLanguage("ThaneMsg3");
        }
    }

    private bool NicknameIsLegal()
    {
        // Trim rejects names made only of whitespace; for example, three spaces pass the length
        // check in OnChangeChangeName but fail here.
        return Expand.IsLegal(this.mInpName.value) && mInpName.value.Trim().Length != 0;
    }

    public void ChangeNameSucceed()
    {
        // The new name is taken from the input, which still holds it because ShowLab clears it
        // only on the next Enable.
        DatabaseManager.PlayerDatabase.Player.nickName = mInpName.value;
        UIManager.Instance.SendNotification("CHANGE_NICKNAME");
        UIManager.AlertView( LanguageManager.Instance.GetLanguage("MODIFY_NICKNAME_SUC"));
        UIManager.Instance.HideView<ThaneChangeNameView>("ThaneChangeNameView");
    }
    #endregion


    public void SetFromRank()
    {
        _fromRank = true;
    }
}
