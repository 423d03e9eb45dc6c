/*
 * Shows a building's detail page: a title and description, then a table of rows under an info bar,
 * with one header row plus one row per level. Data arrives through RecvMsg, either from the
 * message bus on event 9013 while the view is enabled or directly through SetSelectBuildGo.
 * ShowInfo then picks one of two layouts: a watchtower layout built from a JSON list of language
 * keys, or a generic layout built from the loaded BuildingConfig entries of the same building
 * type. Rows are pooled objects parented under mInfoBar and positioned by hand. Dormancy
 * unsubscribes and returns the rows to the pool under the key they were taken with, and Start
 * resolves every widget and the config list before any display.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
[UI(Layer = UILayer.Default, CommandType = typeof(BuildingInfoViewCommand))]
public class BuildingInfoView : View, IMessage
{
    /// <summary>
    /// Message id this view listens on between Enable and Dormancy; RecvMsg ignores every other
    /// command.
    /// </summary>
    private const int ShowBuildingInfoEvent = 9013;

    UILabel mTitle_Label;
    private UILabel mLabImg;
    UIScrollView mScrollView;
    UITable mtable;
    UILabel mDescriptionLabel;
    UISprite mSprInfoBar;
    /// <summary>
    /// 建筑基本信息显示
    /// </summary>
    private Transform mInfoBar;
    /// <summary>
    /// 其他等级基本信息显示
    /// </summary>
    private GameObject mRewardBar;
    /// <summary>
    /// All BuildingConfig entries, loaded once in Start; SetCurrentCfgList only reads it, filtering
    /// it for each generic display.
    /// </summary>
    private List<BuildingConfig> mConfigList;

    /// <summary>
    /// The configs of the displayed building's type, kept in mConfigList order; it is cleared and
    /// refilled on each generic display.
    /// </summary>
    private List<BuildingConfig> currentCfgList;
    /// <summary>
    /// 建筑数据
    /// </summary>
    BuildingData mbuildingData;
    /// <summary>
    /// 当前等级建筑信息
    /// </summary>
    private BuildingConfig currentCfg;
    /// <summary>
    /// Scratch reference to the last row taken from the pool; the rows themselves stay reachable as
    /// children of mInfoBar.
    /// </summary>
    private GameObject mTempGo;

    /// <summary>
    /// Info bar sprite height for the generic table; the watchtower table uses height + 40, which
    /// is 1300.
    /// </summary>
    private int height=1260;
    protected override void Start()
    {
        Dictionary<int, BuildingConfig> dic = ConfigManager.Instance.GetConfigs<BuildingConfig>();
        // Copies the dictionary values into a list so the filter can index them, in the
        // dictionary's enumeration order.
        mConfigList = new List<BuildingConfig>(dic.Values);
        currentCfgList = new List<BuildingConfig>();
        mTitle_Label = GetChild("Top/TitleSprite/TitleLabel").GetComponent<UILabel>();
        mDescriptionLabel = GetChild("Top/DepictLabel").GetComponent<UILabel>();
        mScrollView = GetChild("Top/UIScrollView").GetComponent<UIScrollView>();
        mtable = GetChild("Top/UIScrollView/UITable").GetComponent<UITable>();
        // These lookups are relative to the table, so the title, info bar and reward bar are its
        // children; mInfoBar is the parent of every pooled row.
        mLabImg = mtable.transform.FindChild("ImgTitle/LblTitle").GetComponent<UILabel>();
        UIEventListener.Get(GetChild("TopLeft/BtnBack").gameObject).onClick = OnClickBack;
        mInfoBar = mtable.transform.FindChild("InfoBarItem");
        mSprInfoBar = mInfoBar.GetComponent<UISprite>();
        mRewardBar = mtable.transform.FindChild("RewardBarItem").gameObject;

        base.Start();
    }
    protected override void Enable()
    {
        // This page replaces the details view; OnClickBack hides this view and shows the details
        // view again.
        UIManager.Instance.HideView<BuildingDetailsView>("BuildingDetailsView");
        // Scrolls back to the top each time the view opens.
        mScrollView.ResetPosition();
        Message.instance.Add(ShowBuildingInfoEvent, this);
        base.Enable();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(ShowBuildingInfoEvent, this);
        // Rows go back to the pool before the base dormancy runs; Dispose picks pool keys from
        // mbuildingData, the last building shown.
        Dispose();
        base.Dormancy();
    }


    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == ShowBuildingInfoEvent)
        {
            // The first payload item is cast to BuildingData; a null payload leaves the previous
            // data and rows as they were.
            BuildingData building = (BuildingData)data[0];
            if (building != null)
            {
                mbuildingData = building;
                ShowInfo();
            }

        }

    }

    public void SetSelectBuildGo(BuildingData data)
    {
        // Runs the same path as event 9013, so callers can show a building without going through
        // the message bus.
        RecvMsg(ShowBuildingInfoEvent, data);
    }

    /// <summary>
    /// 筛选出建筑信息表中相对应建筑信息
    /// </summary>
    /// <param name="type">建筑类型</param>
    private void SetCurrentCfgList(eBuildingType type)
    {
        // Cleared before refilling so the levels of successive buildings do not pile up in the
        // list.
        currentCfgList.Clear();
        for (int i = 0; i < mConfigList.Count; i++)
        {
            if (mConfigList[i].buildingType == (int)type)
            {
                currentCfgList.Add(mConfigList[i]);
            }

        }

    }
    /// <summary>
    /// 显示建筑信息
    /// </summary>
    private void ShowInfo()
    {
        ShowTitle();
        ShowRewardInfo();
        // The watchtower has its own fixed layout; every other type builds a level table from its
        // configs.
        if (mbuildingData.Type == eBuildingType.Overlook)
        {
            ShowOverlookInfo();
        }
        else
        {
            // The current-level config sets the column count (parameter.Count) and the column
            // headers (info), and its level picks the highlighted row.
            currentCfg = mbuildingData.config;
            SetCurrentCfgList(mbuildingData.Type);
            ShowBuildingInfo();
        }

        
    }

    /// <summary>
    /// 显示建筑标题和描述
    /// </summary>
    private void ShowTitle()
    {
        mLabImg.text = LanguageManager.Instance.GetLanguage("DETAILS");

        mTitle_Label.text = mbuildingData.Name.ToString() + " Lv" + mbuildingData.Level;
        mDescriptionLabel.text = mbuildingData.Description.ToString();
    }

    /// <summary>
    /// 瞭望塔信息
    /// </summary>
    private void ShowOverlookInfo()
    {
        // The watchtower table sets the bar to 1300, 40 more than the generic table.
        mSprInfoBar.height = height+40;
        // The first row is the header: label 0 shows the level caption and label 1 shows a
        // centered title.
        mTempGo = PoolManager.Instance.GetAtPool("View", "OverlookInfoItem", mInfoBar);
        
        UILabel[] lbl = mTempGo.GetComponentsInChildren<UILabel>();
        lbl[0].text = LanguageManager.Instance.GetLanguage("LEVEL");
        lbl[1].text = LanguageManager.Instance.GetLanguage("OverlookTitle");
        lbl[1].alignment = NGUIText.Alignment.Center;
        lbl[0].color = ColorWordData.mColor;
        lbl[1].color = ColorWordData.mColor;
        mTempGo.GetComponent<UISprite>().spriteName = "quanping-geziliebiao-heitou";
        // Each element of the deserialized JSON array is a language key, and its index plus one is
        // shown as that row's level number.
        string parms = LanguageManager.Instance.GetParameter("WatchingTowerDesc");
       List<object> arr = MiniJSON.Json.Deserialize(parms) as List<object>;

        for (int i = 0; i < arr.Count; i++)
        {
            mTempGo = PoolManager.Instance.GetAtPool("View", "OverlookInfoItem", mInfoBar);
            lbl = mTempGo.GetComponentsInChildren<UILabel>();
            lbl[0].text = (i + 1).ToString();
            lbl[1].text = LanguageManager.Instance.GetLanguage(arr[i].ToString());
            lbl[1].alignment = NGUIText.Alignment.Left;
            // (i + 2) % 2 equals i % 2, so row backgrounds alternate; i = 0 (level 1) takes the
            // first branch.
            if ((i + 2) % 2 == 0)
            {
                mTempGo.GetComponent<UISprite>().spriteName = "xxxxxx";
            }
            else
            {
                mTempGo.GetComponent<UISprite>().spriteName = "quanping-geziliebiao-toumingheidi";
            }

            // Every level up to the building's own level is green: at level 2, rows i = 0 and i =
            // 1 are colored.
            if (mbuildingData.Level > i)
            {
                for (int j = 0; j < lbl.Length; j++)
                {
                    lbl[j].color = Color.green;
                }
            }
        }

        // Positions every child of mInfoBar, header included, 80 units apart from y -11, so child
        // 2 sits at -171.
        for (int i = 0; i < mInfoBar.childCount; i++)
        {
            mInfoBar.GetChild(i).transform.localPosition = new Vector3(11, -11 + (-80 * i), 0);
        }



    }
    /// <summary>
    /// 显示奖励信息
    /// </summary>
    private void ShowRewardInfo()
    {
        // The reward bar is hidden on every display, but Dispose still returns its children to the
        // pool.
        if (mRewardBar.activeSelf)
        {
            mRewardBar.SetActive(false);
        }
    }
    /// <summary>
    ///建筑信息
    /// </summary>
    private void ShowBuildingInfo()
    {
        
        mSprInfoBar.height = height;
        // The pool key includes the column count, e.g. "InfoItem3" for three parameters, so
        // layouts with different label counts are pooled apart; Dispose must use the same key.
        mTempGo = PoolManager.Instance.GetAtPool("View", "InfoItem" + currentCfg.parameter.Count.ToString(), mInfoBar);
        
        UILabel[] lbl = mTempGo.GetComponentsInChildren<UILabel>();
        int j;
        // Header row: labels 1 to info.Count hold the column names, and label 0 is set to the
        // level caption after the loop.
        for (j = 0; j < currentCfg.info.Count; j++)
        {
            lbl[j + 1].text = LanguageManager.Instance.GetLanguage(currentCfg.info[j].ToString());
            lbl[j + 1].color = ColorWordData.mColor;
        }
        lbl[0].text = LanguageManager.Instance.GetLanguage("LEVEL");
        lbl[0].color = ColorWordData.mColor;
       mTempGo.GetComponent<UISprite>().spriteName = "quanping-geziliebiao-heitou";
        for (int i = 0; i < currentCfgList.Count; i++)
        {
            mTempGo = PoolManager.Instance.GetAtPool("View", "InfoItem" + currentCfg.parameter.Count.ToString(), mInfoBar);
            lbl = mTempGo.GetComponentsInChildren<UILabel>();
            // Each row uses the current config's parameter count rather than its own, so every row
            // has the same number of columns.
            for (j = 0; j < currentCfg.parameter.Count; j++)
            {
                lbl[j + 1].text = ShowParameterValue(currentCfgList[i].parameter[j]);
                lbl[j + 1].color = ColorWordData.mColor;
            }

           

            lbl[0].text = currentCfgList[i].level.ToString();
            lbl[0].color = ColorWordData.mColor;
            // Background alternates by level parity: level 1 takes the else branch and level 2 the
            // first.
            if ((currentCfgList[i].level + 2) % 2 == 0)
            {
                mTempGo.GetComponent<UISprite>().spriteName = "xxxxxx";
            }
            else
            {
                mTempGo.GetComponent<UISprite>().spriteName = "quanping-geziliebiao-toumingheidi";
            }

            // Only the row for the building's current level turns green, unlike the watchtower
            // table, which highlights all reached levels.
            if (currentCfg.level == currentCfgList[i].level)
            {
                for (j = 0; j < lbl.Length; j++)
                {
                    lbl[j].color = Color.green;
                }
            }
        }

        for (int i = 0; i < mInfoBar.childCount; i++)
        {
            // Rows here are 40 units apart, so child 3 sits at y -131.
            mInfoBar.GetChild(i).transform.localPosition = new Vector3(11, -11 + (-40 * i), 0);
        }
        // Re-lays out the table after the info bar's height and rows changed.
        mtable.Reposition();
    }

    /// <summary>
    /// 显示参数信息
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    string ShowParameterValue(float value)
    {
        // A zero parameter shows as an empty cell rather than "0".
        if (value == 0)
        {
            return string.Empty;
        }
        if (mbuildingData.Type == eBuildingType.Training)
        {
            // Training values are fractions shown as percent: 0.15 gives "15%".
            return string.Format("{0}%", value * 100);
        }
        // Other values are truncated to int before formatting, so 12.7 is passed as 12.
        return MathUtil.SetDiamondNum((int)value);
    }

    #region  UI响应事件

    /// <summary>
    /// 返回
    /// </summary>
    /// <param name="go"></param>
    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<BuildingInfoView>("BuildingInfoView");
        UIManager.Instance.ShowView<BuildingDetailsView>("BuildingDetailsView");

    }

    #endregion

    /// <summary>
    /// 界面关闭 清理工作
    /// </summary>
    private void Dispose()
    {
        mTempGo = null;


        if (mbuildingData.Type == eBuildingType.Overlook)
        {
            // Children are walked from the last index down, so the loop keeps its place if
            // returning a child detaches it from mInfoBar.
            for (int j = mInfoBar.childCount - 1; j >= 0; j--)
            {
                PoolManager.Instance.AddToPool("OverlookInfoItem", mInfoBar.GetChild(j).gameObject);
            }
        }
        else
        {
            for (int i = mInfoBar.childCount - 1; i >= 0; i--)
            {
                // The key matches the one used in ShowBuildingInfo, "InfoItem" plus the parameter
                // count of the building's own config.
                PoolManager.Instance.AddToPool("InfoItem" + mbuildingData.config.parameter.Count.ToString(), mInfoBar.GetChild(i).gameObject);
            }
        }


        for (int i = mRewardBar.transform.childCount - 1; i >= 0; i--)
        {
            // Reward bar children go back under "InfoRewarItem".
            PoolManager.Instance.AddToPool("InfoRewarItem", mRewardBar.transform.GetChild(i).gameObject);
        }

    }
}
