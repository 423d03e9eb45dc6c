/*
 * Shows the construction screen for one building config on an empty plot: title, description,
 * owned count against GetCastleBuildingCount, build time, diamond cost to finish at once, and a
 * scrolling list of BuildConditionItem rows. SetData and Back clear the rows and rebuild them
 * through InitData, SetCondition and AddCondition. RemoveCondition returns every row to the pool
 * and stops the queue timer, so each rebuild goes through it first. While a build queue exists,
 * one timer drives TimeCallBack, which refreshes the queue row and rebuilds the whole list once
 * the queue is gone. The two buttons send build or instant-build requests for the plot's number.
 */
using System.Collections.Generic;
using UnityEngine;

[UI(
    Layer = UILayer.Default,
    CommandType = typeof(BuildingConstructionSecCommand))]
public class BuildingConstructionSecView : View {

    private UITexture mTexture;
    private UISprite mBtn_LevelUp;
    private UISprite mBtn_LevelUpQuick;
    private UILabel mTitleName;
    private UILabel mBtnLabel;
    private UILabel mBtnLabelImmeGrade;
    private UILabel mBtnLabelGrade;
    private UILabel mImmeGradeCost;
    private UILabel mGradeCostTime;
    private UILabel mLabDesc;

    private UIScrollView mScroll;
    private UIGrid mGrid;

    private UILabel mLabelCondition;

    private BuildingConfig buildingConfig;
    private GridData gridData;
    private GameObject buildingObj;

    private List<BuildConditionItem> conditionItems;
    /// <summary>
    /// The one row that shows the build queue; only TimeCallBack fills it.
    /// </summary>
    private BuildConditionItem buildConditionItem;

    private int costDiamond;
    /// <summary>
    /// -1 means no queue timer is registered; AddCondition's guard relies on this value to keep at
    /// most one timer.
    /// </summary>
    private int timeId = -1;

    protected override void Start() {
        this.conditionItems = new List<BuildConditionItem>();

        this.mTexture = this.GetChild("Top/Texture").GetComponent<UITexture>();
        this.mTexture.mainTexture = Resources.Load("Texture/jianzhuzhezhao") as Texture;

        this.mBtn_LevelUp = this.GetChild("BottomRight/Btn_LevelUp").GetComponent<UISprite>();
        this.mBtn_LevelUpQuick = this.GetChild("BottomLeft/Btn_LevelUpQuick").GetComponent<UISprite>();

        this.mLabDesc = this.GetChild<UILabel>("desLabel");
        this.mTitleName = this.GetChild<UILabel>("Label_BuildName");
        this.mBtnLabelGrade = this.GetChild<UILabel>("Label_LevelUp");
        this.mBtnLabelImmeGrade = this.GetChild<UILabel>("Label_levelUpQuick");
        this.mImmeGradeCost = this.GetChild<UILabel>("consumeValue");
        this.mGradeCostTime = this.GetChild<UILabel>("time_label");

        this.mScroll = this.GetChild("Bottom/Spr_Condition_bg/UIScrollView").GetComponent<UIScrollView>();

        this.mGrid = this.GetChild<UIGrid>("UIGrid");

        this.mLabelCondition = this.GetChild("Bottom/Spr_ConstructionCount/Lab_ConstructionCount").GetComponent<UILabel>();

        // Handlers are set with = once in Start, so re-enabling the view doesn't stack clicks.
        UIEventListener.Get(this.mBtn_LevelUp.gameObject).onClick = this.OnClickBuild;

        UIEventListener.Get(this.mBtn_LevelUpQuick.gameObject).onClick = this.OnClickBuildImmediate;
    }

    protected override void Enable() {
        UIManager.Instance.ShowView<ResourceTitleView>("ResourceTitleView");

        // Back from the resource title reopens ConstructionView and resends its notification,
        // chosen by plot type. Plot types other than Fea and Res only reopen the view.
        ResourceTitleCallback me = delegate () {
            UIManager.Instance.ShowView<ConstructionView>("ConstructionView");

            if (gridData.Type == eBuildingGrid.Fea) {
                UIManager.Instance.SendNotification("Features_Construction", 
                    gridData, buildingConfig);
            } else if (gridData.Type == eBuildingGrid.Res) {
                UIManager.Instance.SendNotification("Resources_Construction", 
                    gridData, buildingConfig);
            }
        };

        SendNotification("ShowResTitle", me);
    }

    /// <summary>
    /// Destroys the building preview object handed in by SetData and clears the rows and timer
    /// while the view is hidden.
    /// </summary>
    protected override void Dormancy() {
        if (buildingObj != null) {
            GameObject.DestroyImmediate(buildingObj);
            buildingObj = null;
        }

        RemoveCondition();
    }

    /// <summary>
    /// Dormancy destroyed the preview, so returning here loads the prefab again from the config's
    /// art path and resets it against the plot's transform before the rows are rebuilt.
    /// </summary>
    public override void Back() {
        ArtsConfig artsConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(buildingConfig.res);
        string artsPath = artsConfig.pathWithName;
        buildingObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Building/" + artsPath));
        TransformUtil.Reset(buildingObj.transform, gridData.transform);
        RemoveCondition();
        InitData();
        base.Back();
    }

    public void SetData(BuildingConfig buildingConfig, GridData gridData, GameObject buildingObj) {
        this.buildingConfig = buildingConfig;
        this.gridData = gridData;
        this.buildingObj = buildingObj;

        RemoveCondition();
        InitData();
    }
    
    /// <summary>
    /// The same building on its plot again, e.g. after the fast shop: the conditions are redrawn.
    /// </summary>
    public void SetData(BuildingConfig buildingConfig) {
        // Reuses the plot and preview object kept from an earlier three-argument call, so that
        // call has to come first.
        SetData(buildingConfig, gridData, buildingObj);
    }

    private void InitData() {
        int cCount = DatabaseManager.BuildingDatabase.GetCastleBuildingCount(buildingConfig.buildingType);
        List<BuildingData> bDatas = DatabaseManager.BuildingDatabase.GetBuildings((eBuildingType)buildingConfig.buildingType);
        // For example, 2 existing buildings of this type with a limit of 3 show the count text
        // followed by ":2/3".
        this.mLabelCondition.text = LanguageManager.Instance.GetLanguage("BUILDING_COUNT")
            + ":" + bDatas.Count + "/" + cCount.ToString();
        this.mLabDesc.text = LanguageManager.Instance.GetLanguage(buildingConfig.des.ToString());

        string bName = LanguageManager.Instance.GetLanguage(buildingConfig.name.ToString());

        this.mTitleName.text = bName;

        string nextLv = LanguageManager.Instance.GetLanguage("NEXT_LEVEL".ToString());//nextLv:{0}级

        string immeLvBtn = LanguageManager.Instance.GetLanguage("BUILDLABEL".ToString());
        this.mBtnLabelGrade.text = immeLvBtn;

        string immeQuickBtn = LanguageManager.Instance.GetLanguage("BUILDQUICKLABEL".ToString());//快速加速到
        this.mBtnLabelImmeGrade.text = immeQuickBtn;

        this.mGradeCostTime.text = TimerUtil.SecondsToFormatTime(buildingConfig.time);

        // Keyed by property id. Dictionary.Add throws ArgumentException if two expend entries name
        // the same property.
        Dictionary<eProperty, int> cost = new Dictionary<eProperty, int>();
        foreach (KeyValuePair<string, List<int>> value in this.buildingConfig.buildingExpend) {
            cost.Add((eProperty)value.Value[1], value.Value[2]);
        }

        // The diamond cost is derived from the build time and the resource costs;
        // OnClickBuildImmediate checks the same stored value.
        costDiamond = MathUtil.ImmediatelyComplete(this.buildingConfig.time, cost);
        mImmeGradeCost.text = costDiamond.ToString();
        SetCondition(this.buildingConfig);
    }

    //设置所有达成条件
    private void SetCondition(BuildingConfig data) {
        //建造队列条件
        if (DatabaseManager.BuildingDatabase.buildQueue != null) {
            // Rows are added in a fixed order: the queue row first, then prerequisites, then
            // resource costs.
            AddCondition(data, BuildConditionType.BuildQueue, 0);
        }

        //前置建筑条件
        if (data.condition != null) {
            foreach (KeyValuePair<string, int> kvp in data.condition) {
                // Each key is parsed as a building type and its value is the level required; a
                // non-numeric key makes int.Parse throw FormatException.
                AddCondition(data, BuildConditionType.PreviaBuild, int.Parse(kvp.Key), kvp.Value);
            }
        }

        //材料/道具条件
        if (data.buildingExpend != null) {
            int count = data.buildingExpend.Count;
            // Counting 1..Count matches the "1".."n" keys the item looks up. A gap in the keys
            // leaves one row unfilled, and the matching higher key gets no row.
            for (int i = 1; i <= count; i++) {
                AddCondition(data, BuildConditionType.PropertyAndItem, i);
            }
        }

        // Scrolls the list back to its start after the rows change.
        mScroll.ResetPosition();

    }
    /// <summary>
    /// 刷新达成条件数据
    /// </summary>
    private void AddCondition(BuildingConfig config, BuildConditionType type, int index, int level = 0) {
        // Takes a pooled row object under the grid; each call wraps it in a new
        // BuildConditionItem.
        GameObject conditionItem = PoolManager.Instance.GetAtPool("View", "BuildConditionItem", mGrid.transform);
        mGrid.AddChild(conditionItem.transform);
        BuildConditionItem item = new BuildConditionItem(conditionItem);
        conditionItems.Add(item);

        BuildConditionType condType = type;
        switch (condType) {
            case BuildConditionType.BuildQueue:
                // The queue row isn't filled here; the first TimeCallBack fills it, and the guard
                // keeps a second queue row from starting another timer.
                if (timeId == -1) {
                    buildConditionItem = item;
                    // The returned id is what RemoveCondition later passes to TimerManager.Remove.
                    timeId = TimerManager.instance.Add(TimeCallBack, 1f, int.MaxValue, true);
                }
                break;
            case BuildConditionType.PreviaBuild:
                item.SetPreviaBuild(type, index, level);
                break;
            case BuildConditionType.PropertyAndItem:
                item.SetPropetyAndItem(type, config, index);
                break;
        }
    }

    /// <summary>
    /// 建造队列时间倒计时并刷新
    /// </summary>
    /// <param name="value">Value.</param>
    private void TimeCallBack(int value) {
        Dragon.UpdateBuilding queue = DatabaseManager.BuildingDatabase.buildQueue;
        if (queue != null) {
            int lastTime = queue.lastTime - DatabaseManager.SysTime;
            // A negative remainder, meaning the end time has passed but the queue isn't cleared
            // yet, skips the update and keeps the last text shown.
            if (lastTime >= 0) {
                buildConditionItem.SetQueue(BuildConditionType.BuildQueue,queue, lastTime);
            }
        } else {
            // Once the queue is gone the list is rebuilt. RemoveCondition stops this timer, and
            // InitData starts a new one only if a queue exists again.
            RemoveCondition();
            InitData();
        }
    }

    /// <summary>
    /// 升级
    /// </summary>
    /// <param name="go">Go.</param>
    private void OnClickBuild(GameObject go) {
        // The request names the plot by its number along with the config being built.
        DatabaseManager.BuildingDatabase.ReqsBuildRef(BuildRequestCommand.Build, gridData.Num, buildingConfig);
    }

    /// <summary>
    /// 快速升级
    /// </summary>
    /// <param name="go">Go.</param>
    private void OnClickBuildImmediate(GameObject go) {
        // The instant-build request is sent only if CheckUpDiamond returns true for the cost
        // computed in InitData.
        if (MathUtil.CheckUpDiamond(costDiamond)) {
            DatabaseManager.BuildingDatabase.ReqsBuildRef(BuildRequestCommand.BuildImmediate, gridData.Num, buildingConfig);
        }
    }

    /// <summary>
    /// 移除达成条件
    /// </summary>
    private void RemoveCondition() {
        // Removal must use the old id before it's reset to -1, or the timer would keep firing on
        // released rows.
        TimerManager.instance.Remove(timeId);
        timeId = -1;

        int count = conditionItems.Count;
        for (int i = 0; i < count; i++) {
            PoolManager.Instance.AddToPool("BuildConditionItem", conditionItems[i].gameObject);
        }
        conditionItems.Clear();
        // Flags the grid to lay its children out again after the rows leave.
        mGrid.repositionNow = true;
    }

}
