/*
 * Avatar picker. Start parses the allowed icon ids from the playerHead parameter into
 * mPlayerIcons, fetches the scroll view, grid and a hidden template, then clones one sprite per id
 * into the grid. UICenterOnChild reports whichever clone is centred, and OnCenterChange reads the
 * id back from that clone's name into mSelectIconID. It shows the grey button for the player's
 * current icon and the change button for any other. Clicking change sends that id with IsHaveItem
 * to the server and closes the view without waiting for a reply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 修改头像界面
/// </summary>
[UI(Layer = UILayer.Pupop, CommandType = typeof(ThaneChangeIconViewCommand))]
public class ThaneChangeIconView : View
{
    public const string ICON_CONFING = "playerHead";
    #region field
    private UIButton mBtnBack;//背景
    private UIScrollView mScorollView;
    private UIGrid mGrid;
    //按钮
    private UIButton mBtnChangIcon;//有道具的按钮
    private Transform mChangeLab;
    private GameObject mChangeSpr;
    private GameObject mBtnGray;
    private Transform mChangeGrayLab;
    private GameObject mChangeGraySpr;
    private UIButton mBtnUpLoadIcon;
    //头像
    private UICenterOnChild mCenterChild;
    /// <summary>
    /// Maps icon id to the sprite name taken from ArtsConfig.pathWithName. InitData fills it once
    /// and ShowAllIcon enumerates it.
    /// </summary>
    private Dictionary<int, string> mPlayerIcons = new Dictionary<int, string>();//解析出要加载的头像
    private GameObject mIconItem;
    private Transform mDefaultTran;
    //已选择的Icon
    private int mSelectIconID;
    /// <summary>
    /// Sent with the icon id to ChangeIcon and chooses the button layout in SetButton.
    /// </summary>
    private bool IsHaveItem;
    #endregion


    protected override void Start()
    {
        // Order matters: InitData fills the dictionary and InitUnit finds the grid and template
        // before ShowAllIcon clones from them.
        InitData();
        InitUnit();
        ShowAllIcon();
        base.Start();
    }

    protected override void Enable()
    {
        InitGetItems();
        base.Enable();
    }

    /// <summary>
    /// 获取界面组件 并添加事件
    /// </summary>
    private void InitUnit()
    {
            mBtnBack = this.GetChild<UIButton>("Btn_Bg_Back");
        mScorollView = this.GetChild<UIScrollView>("UIScrollView");
        mGrid = this.GetChild<UIGrid>("UIGrid");
        mBtnChangIcon = this.GetChild<UIButton>("Btn_ChangIcon");
        mChangeLab = mBtnChangIcon.transform.FindChild("Label");
        mChangeSpr = mBtnChangIcon.transform.FindChild("Wid_Show").gameObject;
        mBtnGray = this.GetChild<UIButton>("Btn_Gray").gameObject;
        mChangeGrayLab = mBtnGray.transform.FindChild("Label");
        mChangeGraySpr = mBtnGray.transform.FindChild("Wid_Show").gameObject;
        mBtnUpLoadIcon = this.GetChild<UIButton>("Btn_UploadingIcon");
        mCenterChild = mGrid.transform.GetComponent<UICenterOnChild>();
        mIconItem = mScorollView.transform.FindChild("Spr_Icon").gameObject;
        // The template stays hidden, so only the clones made in ShowAllIcon appear in the grid.
        mIconItem.SetActive(false);

        UIEventListener.Get(this.mBtnBack.gameObject).onClick += this.OnClickBack;
        UIEventListener.Get(this.mBtnChangIcon.gameObject).onClick += this.OnClickChangeIcon;
        UIEventListener.Get(this.mBtnUpLoadIcon.gameObject).onClick += this.OnClickUpLoadIcon;
        // OnCenterChange updates the selection and the button pair each time a child is centred.
        mCenterChild.onCenter += this.OnCenterChange;
    }

    #region 初始化
    /// <summary>
    /// 解析出可变化头像，用来加载
    /// </summary>
    private void InitData()
    {
        // The guard stops a second call from re-adding ids, since Dictionary.Add throws on a
        // duplicate key.
        if (mPlayerIcons.Count>0)
        {
            return;
        }
        //从配置表里读取内容
        string config = LanguageManager.Instance.GetParameter(ICON_CONFING);
        // The parameter must parse as a JSON array; anything else makes the as cast yield null and
        // the Count read throw. Convert.ToInt32 turns each parsed number into the ArtsConfig key.
        List<object> playericons = MiniJSON.Json.Deserialize(config) as List<object>;
        for (int i = 0; i < playericons.Count; i++)
        {
            ArtsConfig ac = ConfigManager.Instance.GetConfig<ArtsConfig>(Convert.ToInt32(playericons[i]));
            // A repeated id in the array makes Add throw ArgumentException.
            mPlayerIcons.Add(ac.id, ac.pathWithName);
        }
    }

    /// <summary>
    /// 获取道具信息修改按钮
    /// </summary>
    private void InitGetItems()
    {
    }
    private void SetButton()
    {
        // With the item, the cost widgets are hidden and both labels centred. Without it, the
        // widgets are shown and the labels moved 36 units left to sit beside them.
        if (IsHaveItem)
        {
            mChangeGraySpr.SetActive(false);
            mChangeSpr.SetActive(false);
            mChangeLab.localPosition = Vector3.zero;
            mChangeGrayLab.localPosition = Vector3.zero;
        }
        else
        {
            mChangeGraySpr.SetActive(true);
            mChangeSpr.SetActive(true);
            mChangeLab.localPosition = new Vector3(-36, 0, 0);
            mChangeGrayLab.localPosition = new Vector3(-36, 0, 0);
        }
    }
    #endregion

    /// <summary>
    /// 显示所有解析到的头像
    /// </summary>
    private void ShowAllIcon()
    {
        foreach (var item in mPlayerIcons)
        {
            GameObject go = NGUITools.AddChild(mGrid.gameObject, mIconItem);
            mGrid.AddChild(go.transform);
            go.SetActive(true);
            // The clone's name carries the icon id so OnCenterChange can recover it with
            // Convert.ToInt32.
            go.name = item.Key.ToString();
            go.GetComponent<UISprite>().spriteName = item.Value;
            // mSelectIconID is overwritten on every pass, so after the loop it holds the id of the
            // last clone until OnCenterChange replaces it.
            mSelectIconID = Convert.ToInt32(go.name);
            if (mSelectIconID == DatabaseManager.PlayerDatabase.Player.icon)//如果这个图标是用户选的头像，那么它是初始需要定位的对象
            {
                // Records the clone matching the player's current icon; if none matches,
                // mDefaultTran keeps its previous value.
                mDefaultTran = go.transform;
            }
        }
        // Reposition lays out the clones once all of them are added.
        mGrid.Reposition();
    }
    #region 事件
    private void OnCenterChange(GameObject centeredObject)//当一个新的图片选中中间时
    {
        mSelectIconID = Convert.ToInt32(centeredObject.name);
        // The player's current icon gets the grey button, so the same icon is not offered for
        // submission; any other icon shows the change button.
        if (mSelectIconID == DatabaseManager.PlayerDatabase.Player.icon)
        {
            mBtnGray.SetActive(true);
            mBtnChangIcon.gameObject.SetActive(false);
        }
        else
        {
            mBtnGray.SetActive(false);
            mBtnChangIcon.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 更改头像
    /// </summary>
    /// <param name="go"></param>
    private void OnClickChangeIcon(GameObject go)
    {
        // The view closes right after sending, without waiting for the server's result.
        Client.Instance.ClientSender.ChangeIcon(mSelectIconID, IsHaveItem);
        UIManager.Instance.HideView<ThaneChangeIconView>("ThaneChangeIconView");
    }
    /// <summary>
    /// 上传头像
    /// </summary>
    /// <param name="go"></param>
    private void OnClickUpLoadIcon(GameObject go)
    {
        Debug.Log("上传头像");
    }
    /// <summary>
    /// 更改头像界面关闭按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<ThaneChangeIconView>("ThaneChangeIconView");
    }
    #endregion
   
}
