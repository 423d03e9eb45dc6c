/*
 * Shows the upgrade page for one building: name and level, the next level, the upgrade time and
 * diamond cost of finishing at once, up to four stat panels or a text description, and a grid of
 * requirement items. SetData is the entry point, reached directly, from Back and from event 9001.
 * It closes the view when the config has no upgrade target; otherwise it clears old requirement
 * items and rebuilds through InitData and SetCondition. The requirement pass sets isCanLevelUp,
 * tipText and the button sprites that both button handlers read. While a build queue exists, a
 * one-second timer refreshes the queue item and rebuilds the page once the queue is gone, and
 * RemoveCondition stops that timer and returns the pooled items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

[UI(Layer = UILayer.Default, CommandType = typeof(BuildingLevelUpViewCommand))]
public class BuildingLevelUpView : View, IMessage
{
    /// <summary>
    /// Event that delivers new BuildingData to SetData.
    /// </summary>
    private const int LevelUpDateEvent = 9001;
    /// <summary>
    /// Sent whenever this view closes itself, from the resource title callback or when no upgrade
    /// exists.
    /// </summary>
    private const int HideBottomButtonGroupEvent = 2001;

    UITexture mTexture;
    UILabel mTitleName;
    UILabel mTitleLv;
    UILabel mLabNextLevel;
    UILabel mLabDesc;
    UILabel mBtnLabelGrade;
    UILabel mBtnLabelImmeGrade;
    UILabel mImmeGradeCost;
    UILabel mGradeCostTime;

    UIScrollView mScroll;
    UIGrid mGrid;

    UISprite mBtn_LevelUp;
    UISprite mBtn_LevelUpQuick;
    /// <summary>
    /// Stat panels Bottom/Info0 to Info3; BuildNextLevel shows the first count of them and
    /// SetPosition spaces them.
    /// </summary>
    GameObject[] mInfos = new GameObject[4];

    private BuildingData buildingData;
    private BuildingConfig nextConfig;

    private List<BuildConditionItem> conditionItems;
    private BuildConditionItem buildConditionItem;

    /// <summary>
    /// Id of the queue countdown timer, or -1 when none runs; AddCondition starts at most one
    /// timer, and RemoveCondition resets the id to -1.
    /// </summary>
    private int timeId = -1;

    /// <summary>
    /// Set in SetCondition; false when any prerequisite building returned a tip, and then both
    /// buttons only show tipText.
    /// </summary>
    private bool isCanLevelUp;
    private string tipText;
    /// <summary>
    /// Diamonds for an immediate upgrade, computed in InitData and checked in OnClickLevelUpQuick.
    /// </summary>
    private int costDiamond;

    protected override void Start()
    {
        conditionItems = new List<BuildConditionItem>();

        mTexture = GetChild("Top/Texture").GetComponent<UITexture>();
        mTexture.mainTexture = Resources.Load("Texture/jianzhuzhezhao") as Texture;
        mBtn_LevelUp = GetChild<UISprite>("Btn_LevelUp");
        mBtn_LevelUpQuick = GetChild<UISprite>("Btn_LevelUpQuick");

        mTitleName = GetChild<UILabel>("title_name");
        mTitleLv = GetChild<UILabel>("title_lv");
        mLabNextLevel = GetChild<UILabel>("Label_NextLevel");

        mBtnLabelGrade = GetChild<UILabel>("Label_LevelUp");
        mBtnLabelImmeGrade = GetChild<UILabel>("Label_levelUpQuick");
        mImmeGradeCost = GetChild<UILabel>("consumeValue");
        mGradeCostTime = GetChild<UILabel>("time_label");

        mScroll = GetChild("Bottom/condition_bg/UIScrollView").GetComponent<UIScrollView>();
        mGrid = mScroll.transform.FindChild("UIGrid").GetComponent<UIGrid>();

        mLabDesc = GetChild("Bottom/LabDesc").GetComponent<UILabel>();

        // The loop count matches the four slots of mInfos.
        for (int i = 0; i < 4; i++)
        {
            mInfos[i] = GetChild("Bottom/Info" + i);
        }

        UIEventListener.Get(mBtn_LevelUp.gameObject).onClick = OnClickLevelUp;
        UIEventListener.Get(mBtn_LevelUpQuick.gameObject).onClick = OnClickLevelUpQuick;

        
    }
    protected override void Enable()
    {
        UIManager.Instance.ShowView<ResourceTitleView>("ResourceTitleView");
        // Handed to the resource title view: closing from there also closes this view and hides
        // the bottom button group.
        ResourceTitleCallback callback = () =>
            {
                UIManager.Instance.HideView<BuildingLevelUpView>("BuildingLevelUpView");
                Message.instance.Send(HideBottomButtonGroupEvent);
            };
        SendNotification("ShowResTitle", callback);
        // Subscribed here and removed in Dormancy, so level-up data is only handled while the view
        // is enabled.
        Message.instance.Add(LevelUpDateEvent, this);
    }

    public override void Back()
    {
        // Rebuilds from the stored building when navigating back, so requirements reflect the
        // current state.
        SetData(buildingData);
        base.Back();
    }
    protected override void Dormancy()
    {
        // Stops the queue timer and pools the requirement items before unsubscribing.
        RemoveCondition();
        Message.instance.Remove(LevelUpDateEvent, this);
        base.Dormancy();
    }

    #region RecvMsg
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == LevelUpDateEvent)
        {
            SetData((BuildingData)data[0]);
        }
    }

    #endregion
    /// <summary>
    /// 升级的建筑数据
    /// </summary>
    /// <param name="buildingData"></param>
    public void SetData(BuildingData buildingData)
    {
        this.buildingData = buildingData;
        // An upgradeTo of 0 or less means no further level: the view closes and the previous
        // requirement items are left as they are.
        if (buildingData.config.upgradeTo <= 0)
        {
            UIManager.Instance.HideView<BuildingLevelUpView>("BuildingLevelUpView");
            Message.instance.Send(HideBottomButtonGroupEvent);
            return;
        }
        // Clears the old items and the queue timer first, so a rebuild neither doubles the grid
        // nor runs two timers.
        RemoveCondition();
        InitData();
    }

    private void InitData()
    {
        if (buildingData != null)
        {
            string lang;
            string context = string.Empty;
            var mConfig = buildingData.config;
            var player = DatabaseManager.PlayerDatabase.Player;

            lang = LanguageManager.Instance.GetLanguage(mConfig.name.ToString());
            mTitleName.text = lang;
            mTitleLv.text = string.Format("Lv.{0}", mConfig.level.ToString());

            lang = LanguageManager.Instance.GetLanguage("LEVEL_UP".ToString());
            mBtnLabelGrade.text = lang;
            lang = LanguageManager.Instance.GetLanguage("UPGRADENOW");
            mBtnLabelImmeGrade.text = lang;
            // Button sprites are reset on every pass, because an unmet prerequisite in an earlier
            // pass grayed them.
            mBtn_LevelUp.spriteName = "bt_lv";
            mBtn_LevelUpQuick.spriteName = "bt_huang";

            nextConfig = DatabaseManager.BuildingDatabase.GetBuildingConfig(mConfig.upgradeTo);
            // Stops early when the target id has no config; the requirement grid stays empty, and
            // with nextConfig null neither button sends a request.
            if (nextConfig == null) return;
            
            lang = LanguageManager.Instance.GetLanguage("NEXT_LEVEL".ToString());
            context = nextConfig.level.ToString();
            mLabNextLevel.text = string.Format("{0}  {1}", lang, context);

            mGradeCostTime.text = TimerUtil.SecondsToFormatTime(nextConfig.time);

            Dictionary<eProperty, int> dic = new Dictionary<eProperty, int>();
            // Each buildingExpend value holds a property id at index 1 and an amount at index 2; a
            // repeated property id makes Dictionary.Add throw.
            foreach (var v in nextConfig.buildingExpend)
                dic.Add((eProperty)v.Value[1], v.Value[2]);
            
            // Cost comes from the next level's build time and resource costs via
            // MathUtil.ImmediatelyComplete.
            costDiamond = MathUtil.ImmediatelyComplete(nextConfig.time, dic);
            mImmeGradeCost.text = costDiamond.ToString();

            // upgradeView 1 shows stat panels built from the current parameters; 3 hides all
            // panels and shows the first upgradeInfo key as text; any other value leaves both as
            // they were.
            if (mConfig.upgradeView == 1)
            {
                mLabDesc.gameObject.SetActive(false);
                var paramArr = mConfig.parameter;

                var info = mConfig.info;

                if (paramArr.Count > 0)
                {
                    BuildNextLevel(paramArr, info);
                }
            }
            else if (mConfig.upgradeView == 3)
            {
                mLabDesc.gameObject.SetActive(true);
                for (int i = 0; i < mInfos.Length; i++)
                {
                    mInfos[i].SetActive(false);
                }
                if (mConfig.upgradeInfo.Count > 0)
                {
                    lang = LanguageManager.Instance.GetLanguage(mConfig.upgradeInfo[0].ToString());
                    mLabDesc.text = lang;
                }
            }
            SetCondition(nextConfig);
        }
    }

    /// <summary>
    /// 设置下一级属性
    /// </summary>
    /// <param name="paramArr">下一级属性列表</param>
    private void BuildNextLevel(List<float> paramArr, List<int> info)
    {
        int count = paramArr.Count;

        // Warehouses show fewer panels at low levels: two below level 10, three from 10 to 14, and
        // all parameters from 15 on.
        if (buildingData.Type == eBuildingType.Warehouse)
        {
            if (buildingData.Level < 10)
                count = 2;
            else if (buildingData.Level >= 10 && buildingData.Level < 15)
                count = 3;
        }

        for (int i = 0; i < mInfos.Length; i++)
        {
            // Panel i is visible only when i is less than count.
            mInfos[i].SetActive(count > i);
        }
        SetPosition(count);
        if (nextConfig != null)
        {
            for (int i = 0; i < count; i++)
            {//计算参数属性关系

                string context = LanguageManager.Instance.GetLanguage(info[i].ToString());
                mInfos[i].transform.FindChild("itemLabel").GetComponent<UILabel>().text = context;
                // The increase is the next level's value minus the current one; 5000 to 6500 gives
                // 1500.
                float compare = nextConfig.parameter[i] - paramArr[i];
                // Shows the current value followed by a green "+increase" using NGUI color tags;
                // [-] closes the color.
                mInfos[i].transform.FindChild("itemValue").GetComponent<UILabel>().text =
                    string.Format("{0}[76FF78] +{1}[-]", ShowParameterValue(paramArr[i]), CompareValue(paramArr[i], compare));
                
            }
        }
    }


    /// <summary>
    /// Unlike the info view, zero is not blanked here: training fractions become percent and other
    /// values are truncated to int before conversion.
    /// </summary>
    private string ShowParameterValue(float value)
    {
        if (buildingData.Type == eBuildingType.Training)
        {
            string name = string.Format("{0}%", value * 100);
            return name;
        }
        return MathUtil.ResourceCountConversion((int)value);
    }

    private string CompareValue(float v1, float v2)
    {
        string str = string.Empty;
        if (buildingData.Type == eBuildingType.Training)
        {
            // The increase is rounded to a whole percent, so 0.05 gives "5%".
            str = string.Format("{0}%", (v2 * 100).ToString("0"));
            return str;
        }
        float _v2;
        // An increase of 1000 or more uses the shared converter; a smaller increase on a current
        // value of 1000 or more is written in thousands with one decimal, so v1 5000 and v2 500
        // give "0.5k".
        if (v2 >= 1000)
        {
            str = MathUtil.ResourceCountConversion((int)v2);
        }
        else if (v1 >= 1000)
        {
            _v2 = v2 / 1000;
            str = string.Format("{0}{1}", _v2.ToString("0.0"), "k");
        }
        else
        {
            str = MathUtil.ResourceCountConversion((int)v2);
        }

        return str;
    }

    /// <summary>
    /// 设置格式位置（主要用于2/4个属性列表）
    /// </summary>
    /// <param name="num">属性个数</param>
    private void SetPosition(int num)
    {
        // Spaces 1 to 4 panels symmetrically around x 0: one at 0, two at ±129, three at -160, 0
        // and 160, four at ±68 and ±203; other counts leave positions unchanged.
        bool flag = num % 2 == 0;
        if (flag)
        {
            if (num == 2)
            {
                mInfos[0].transform.SetLocalPositionX(-129);
                mInfos[1].transform.SetLocalPositionX(129);
            }
            else if (num == 4)
            {
                mInfos[0].transform.SetLocalPositionX(-203);
                mInfos[1].transform.SetLocalPositionX(-68);
                mInfos[2].transform.SetLocalPositionX(68);
                mInfos[3].transform.SetLocalPositionX(203);
            }
            return;
        }
        else
        {
            if (num == 1)
            {
                mInfos[0].transform.SetLocalPositionX(0);
                return;
            }
            if (num == 3)
            {
                mInfos[0].transform.SetLocalPositionX(-160);
                mInfos[1].transform.SetLocalPositionX(0);
                mInfos[2].transform.SetLocalPositionX(160);
                return;
            }
        }
    }

    /// <summary>
    /// 设置需求条件
    /// </summary>
    /// <param name="data"></param>
    private void SetCondition(BuildingConfig data)
    {
        //  1.建造队列
        if (DatabaseManager.BuildingDatabase.buildQueue != null)
            AddCondition(data, BuildConditionType.BuildQueue, 0);

        //  2.前置建筑
        // Set true before the loop; any prerequisite that returns a tip sets it false, so one
        // missing building blocks both buttons.
        isCanLevelUp = true;
        // Each condition key is parsed as an int and passed with its value as the index and level
        // to SetPreviaBuild; a non-numeric key makes int.Parse throw.
        if (data.condition != null)
        {
            foreach (var q in data.condition)
            {
                AddCondition(data, BuildConditionType.PreviaBuild, int.Parse(q.Key), q.Value);
            }
            if (data.condition.Count <= 0)
            {
                isCanLevelUp = true;
            }
        }
        //  4.资源2 资源3		5.道具
        if (data.buildingExpend != null)
        {
            // Adds one property or item requirement per expense entry, with 1-based indexes 1 to
            // Count.
            int index = data.buildingExpend.Count;
            for (int j = 1; j <= index; j++)
            {
                AddCondition(data, BuildConditionType.PropertyAndItem, j);
            }
        }
        // Scrolls the requirement list back to the top after rebuilding it.
        mScroll.ResetPosition();
    }

    /// <summary>
    /// 添加一个升级条件
    /// </summary>
    /// <param name="type">条件类型</param>
    /// <param name="index">条件序号</param>
    private void AddCondition(BuildingConfig config, BuildConditionType type, int index, int level = 0)
    {
        // Each item is taken from the pool under "BuildConditionItem" and tracked in
        // conditionItems, so RemoveCondition can return it under the same key.
        GameObject go = PoolManager.Instance.GetAtPool("View", "BuildConditionItem", mGrid.transform);
        mGrid.AddChild(go.transform);
        BuildConditionItem item = new BuildConditionItem(go);
        conditionItems.Add(item);
        switch (type)
        {
            case BuildConditionType.BuildQueue:
                // Only the first queue item gets the timer, which calls TimeCallBack every second
                // for up to int.MaxValue repeats.
                if (timeId == -1)
                {
                    buildConditionItem = item;
                    timeId = TimerManager.instance.Add(TimeCallBack, 1f, int.MaxValue, true);
                }
                break;
            case BuildConditionType.PreviaBuild:
                // A non-empty tip means an unmet prerequisite: the last failing tip is kept, both
                // buttons are grayed and level-up is blocked.
                string tip = item.SetPreviaBuild(type, index, level);
                if (!string.IsNullOrEmpty(tip))
                {
                    tipText = tip;
                    isCanLevelUp = false;
                    mBtn_LevelUp.spriteName = "bt_hui";
                    mBtn_LevelUpQuick.spriteName = "bt_hui";
                }
                break;
            case BuildConditionType.PropertyAndItem:
                item.SetPropetyAndItem(type, config, index, buildingData);
                break;
        }
    }

    private void TimeCallBack(int value)
    {
        var data = DatabaseManager.BuildingDatabase.buildQueue;
        if (data != null)
        {
            // Remaining seconds are the queue's end time minus the system time, e.g. 1000 - 940 =
            // 60; a negative value skips the refresh.
            int left = data.lastTime - DatabaseManager.SysTime;
            if (left >= 0)
                buildConditionItem.SetQueue(BuildConditionType.BuildQueue, data, left);
        }
        else
        {
            // Once the queue is gone, the page is rebuilt, which removes this timer and recreates
            // the requirements without the queue item.
            RemoveCondition();
            InitData();
        }
    }

    private void OnClickLevelUp(GameObject go)
    {
        if (isCanLevelUp)
        {
            if (buildingData != null && nextConfig != null)
            {
                // Sends a normal level-up for this building's ID with the next level's config.
                DatabaseManager.BuildingDatabase.ReqsBuildRef(BuildRequestCommand.LevelUp, buildingData.ID, nextConfig);
            }
        }
        else
        {
            UIManager.AlertView(tipText);
        }
    }

    private void OnClickLevelUpQuick(GameObject go)
    {
        if (isCanLevelUp)
        {
            // A quick upgrade also needs MathUtil.CheckUpDiamond to accept costDiamond before the
            // request is sent.
            if (MathUtil.CheckUpDiamond(costDiamond) && buildingData != null && nextConfig != null)
            {
                DatabaseManager.BuildingDatabase.ReqsBuildRef(BuildRequestCommand.LevelUpImmediate, buildingData.ID, nextConfig);
            }

        }
        else
        {
            UIManager.AlertView(tipText);
        }
    }

    /// <summary>
    /// 移除升级条件列表
    /// </summary>
    private void RemoveCondition()
    {
        // Stops the queue countdown and clears the id, so the next queue item can start a new
        // timer.
        TimerManager.instance.Remove(timeId);
        timeId = -1;
        // i holds the item count captured before the loop, and j walks the items in order.
        for (int i = conditionItems.Count, j = 0; j < i; j++)
        {
            PoolManager.Instance.AddToPool("BuildConditionItem", conditionItems[j].gameObject);
        }
        conditionItems.Clear();
        // Asks the grid to lay out its children again on its next update.
        mGrid.repositionNow = true;
    }
}
