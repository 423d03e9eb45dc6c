/*
 * Drives the task screen: a main-task card, a grid of daily tasks, a daily score bar with five
 * reward buttons and an achievement scroll list, switched by two bottom toggles. Start caches
 * widgets and wires clicks. Enable picks the tab, builds every section on first use, shows the
 * track points and asks the server for the task list. Later data comes through UpdateTask, which
 * redraws only the named section from TaskDataBase, and through message 9002, which replaces one
 * achievement entry. Dormancy removes that message and closes the track points.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Task View
/// </summary>
[UI(Layer = UILayer.Default, CommandType = typeof(TaskViewCommand))]
public class TaskView : View, IMessage {
    /// <summary>
    /// 积分每个段位状态
    /// </summary>
    public enum eIntegralType {
        /// <summary>
        /// Values are score thresholds; daily reward task IDs are cast to this enum, and each value
        /// is also the number in its Btn_ and Sprite_ child names, e.g. Three gives Btn_60.
        /// </summary>
        One = 20,       //第一阶段
        Two = 40,       //第二阶段
        Three = 60,      //第三阶段
        Four = 80,       //第四阶段
        Five = 100,      //第五阶段
    }

    private GameObject m_Btn_Back;
    private UILabel mLabTitle;
    #region task
    private UILabel mLabMainTitle;
    private UILabel mLabDailyTitle;
    /// <summary>
    /// Index 0 is the quest tab and index 1 the achievement tab; only index 0's change event is
    /// listened to.
    /// </summary>
    private UIToggle[] mToggles = new UIToggle[2];
    private UILabel mLabTaskToggle;//每日任务
    private UILabel mLabAchievementToggle;//成就
    private UILabel mLabTodayScore;
    private UILabel mLabClaimed;
    private GameObject mPanelShow;

    #region main task
    private UISprite m_RecommendQuestIcon;
    private UILabel m_Label_RecommendRewordNum;
    private UILabel m_Label_RecommendQuestName;
    private UISlider m_RecommendProgress;
    private UILabel m_Label_RecommendProgress;
    private GameObject m_Btn_ReciveRecommend;
    private GameObject m_Btn_Goto;
    #endregion
    #region daily task
    private UILabel m_Label_Integral;
    private UISlider m_IntegralProgress;
    /// <summary>
    /// Both maps are keyed by threshold: integralFiles holds the claim buttons, integralOpen the
    /// sprite shown once that reward is claimed.
    /// </summary>
    private Dictionary<eIntegralType, GameObject> integralFiles = new Dictionary<eIntegralType, GameObject>();
    private Dictionary<eIntegralType, UISprite> integralOpen = new Dictionary<eIntegralType, UISprite>();

    private UIScrollView mDailyScroll;
    private UIGrid m_DailyGrid;
    private GameObject m_DailyItem;
    /// <summary>
    /// Seven markers along the score bar, placed in Adaptive.
    /// </summary>
    private UIWidget[] mWidgets = new UIWidget[7];
    /// <summary>
    /// Daily rows keyed by task ID, so a refresh reuses the row of a task already shown.
    /// </summary>
    private Dictionary<int, DailyItem> dailyItems = new Dictionary<int, DailyItem>();
    #endregion
    #region Achievement
    private UISprite mSprProgress;
    UIPanel mAchievementPanel;
    ScrollController mAchievementScroll;
    #endregion
    #endregion

    TaskData mainTask;
    List<TaskData> dailyList;
    List<DailyRewordTask> dailyRewordList;
    List<TaskData> achievementList;
    /// <summary>
    /// Backs the achievement scroll and is kept across refreshes, so entries are overwritten in
    /// place.
    /// </summary>
    List<ScrollData> scrollDataList = new List<ScrollData>();
    /// <summary>
    /// Set on the first Enable so the full build in InitShowTask runs once.
    /// </summary>
    bool isInit;

    /// <summary>
    /// Badges on the quest and achievement toggles, shown in Enable and closed in Dormancy.
    /// </summary>
    TrackPoint[] trackPoints = new TrackPoint[2];

    protected override void Start()
    {
        m_Btn_Back = GetChild("TopLeft/Btn_Back");
        mToggles[0] = GetChild("Bottom/Toggle_Quest").GetComponent<UIToggle>();
        mToggles[1] = GetChild("Bottom/Toggle_Achievement").GetComponent<UIToggle>();
        #region task

        mLabTitle = GetChild("Top/Title/Label_Title").GetComponent<UILabel>();
        mLabMainTitle = GetChild("Top/QuestGroup/Recommend/Lab_main").GetComponent<UILabel>();
        mLabDailyTitle = GetChild("Top/DailyGroup/Spr_Title/Lab_daily").GetComponent<UILabel>();

        mLabTodayScore = GetChild("Bottom/DailyRewordGroup/Spr/Label").GetComponent<UILabel>();
        mLabClaimed = GetChild("Top/QuestGroup/RecommendItem/Btn_ReciveRecommend/Lab_Claimed").GetComponent<UILabel>();
        mPanelShow = GetChild("Top/Title/Panel");
        mLabTaskToggle = GetChild("Bottom/Toggle_Quest/Label").GetComponent<UILabel>();
        mLabAchievementToggle = GetChild("Bottom/Toggle_Achievement/Label").GetComponent<UILabel>();
        #region main quest
        m_RecommendQuestIcon = GetChild("Top/QuestGroup/RecommendItem/Spr_cell/RecommendQuestIcon").GetComponent<UISprite>();
        m_Label_RecommendRewordNum = GetChild("Top/QuestGroup/RecommendItem/Spr_cell/Label_RecommendRewordNum").GetComponent<UILabel>();
        m_Label_RecommendQuestName = GetChild("Top/QuestGroup/RecommendItem/Label_RecommendQuestName").GetComponent<UILabel>();
        m_RecommendProgress = GetChild("Top/QuestGroup/RecommendItem/RecommendProgress").GetComponent<UISlider>();
        m_Label_RecommendProgress = GetChild("Top/QuestGroup/RecommendItem/RecommendProgress/Label_RecommendProgress").GetComponent<UILabel>();
        m_Btn_ReciveRecommend = GetChild("Top/QuestGroup/RecommendItem/Btn_ReciveRecommend");

        m_Btn_Goto = GetChild("Top/QuestGroup/RecommendItem/Btn_Goto");
        UIEventListener.Get(m_Btn_Goto).onClick = OnClickGoto;
        UIEventListener.Get(m_Btn_ReciveRecommend).onClick = OnClickReciveRecomment;
        #endregion
        #region daily quest
        m_Label_Integral = GetChild("Bottom/DailyRewordGroup/Spr/Label_Integral").GetComponent<UILabel>();
        m_IntegralProgress = GetChild("Bottom/DailyRewordGroup/IntegralProgress").GetComponent<UISlider>();

        //进度条
        mSprProgress = m_IntegralProgress.transform.GetComponent<UISprite>();
        // The bar sprite needs children named widget0 to widget6.
        for (int i = 0; i < mWidgets.Length; i++)
        {
            mWidgets[i] = mSprProgress.transform.FindChild("widget" + i).GetComponent<UIWidget>();
        }

        // Each threshold's button sits at widgetN/Btn_{value} with its claimed sprite
        // Sprite_{value} as a sibling, e.g. widget2/Btn_40 and widget2/Sprite_40; all five share
        // OnClickIntegral, which tells them apart by GameObject.
        GameObject go = GetChild(string.Format("Bottom/DailyRewordGroup/IntegralProgress/widget1/Btn_{0}", (int)eIntegralType.One));
        UIEventListener.Get(go).onClick += OnClickIntegral;
        integralFiles.Add(eIntegralType.One, go);
        integralOpen.Add(eIntegralType.One, go.transform.parent.FindChild(string.Format("Sprite_{0}", (int)eIntegralType.One)).GetComponent<UISprite>());
        go = GetChild(string.Format("Bottom/DailyRewordGroup/IntegralProgress/widget2/Btn_{0}", (int)eIntegralType.Two));
        UIEventListener.Get(go).onClick += OnClickIntegral;
        integralFiles.Add(eIntegralType.Two, go);
        integralOpen.Add(eIntegralType.Two, go.transform.parent.FindChild(string.Format("Sprite_{0}", (int)eIntegralType.Two)).GetComponent<UISprite>());

        go = GetChild(string.Format("Bottom/DailyRewordGroup/IntegralProgress/widget3/Btn_{0}", (int)eIntegralType.Three));
        UIEventListener.Get(go).onClick += OnClickIntegral;
        integralFiles.Add(eIntegralType.Three, go);
        integralOpen.Add(eIntegralType.Three, go.transform.parent.FindChild(string.Format("Sprite_{0}", (int)eIntegralType.Three)).GetComponent<UISprite>());

        go = GetChild(string.Format("Bottom/DailyRewordGroup/IntegralProgress/widget4/Btn_{0}", (int)eIntegralType.Four));
        UIEventListener.Get(go).onClick += OnClickIntegral;
        integralFiles.Add(eIntegralType.Four, go);
        integralOpen.Add(eIntegralType.Four, go.transform.parent.FindChild(string.Format("Sprite_{0}", (int)eIntegralType.Four)).GetComponent<UISprite>());

        go = GetChild(string.Format("Bottom/DailyRewordGroup/IntegralProgress/widget5/Btn_{0}", (int)eIntegralType.Five));
        UIEventListener.Get(go).onClick += OnClickIntegral;
        integralFiles.Add(eIntegralType.Five, go);
        integralOpen.Add(eIntegralType.Five, go.transform.parent.FindChild(string.Format("Sprite_{0}", (int)eIntegralType.Five)).GetComponent<UISprite>());

        mDailyScroll = GetChild("Top/DailyGroup/DailyScrollView").GetComponent<UIScrollView>();
        m_DailyGrid = mDailyScroll.transform.FindChild("DailyGrid").GetComponent<UIGrid>();
        m_DailyItem = GetChild("Top/DailyGroup/DailyItem");
        // The template row stays hidden; visible rows are pooled copies made in RefreshDailyQuest.
        m_DailyItem.SetActive(false);
        #endregion
        #region achievement quest
        mAchievementPanel = GetChild("Top/AchievementScrollView").GetComponent<UIPanel>();
        mAchievementScroll = mAchievementPanel.GetComponent<ScrollController>();
        // This key must match the first ScrollData argument used in RefreshAchievementQuest.
        mAchievementScroll.AddPrefab("AchievementItem", ResourceManager.instance.GetABResource("View", "AchievementItem"));
        #endregion
        #endregion

        UIEventListener.Get(m_Btn_Back.gameObject).onClick += OnClickBack;
        EventDelegate.Add(mToggles[0].onChange, OnChangeToggle);
        // The grid orders rows by the list index written into each row's name.
        m_DailyGrid.onCustomSort = OnSortByCustom;
        ShowText();

        // Each track point pairs a badge type with the badge object on its toggle and the label
        // inside it.
        GameObject trackObj = GetChild("Bottom/Toggle_Quest/Spr_TrackPoint");
        UILabel trackLab = trackObj.GetComponentInChildren<UILabel>();
        trackPoints[0] = new TrackPoint(ePointType.MainTask, trackObj, trackLab);

        trackObj = GetChild("Bottom/Toggle_Achievement/Spr_TrackPoint");
        trackLab = trackObj.GetComponentInChildren<UILabel>();
        trackPoints[1] = new TrackPoint(ePointType.AchievementTask, trackObj, trackLab);
    }

    protected override void Adaptive()
    {
        //基于Title
        int offY = GameMain.deviceHeight - GameMain.designHeight;
        // Stretches the achievement panel by the extra device height and shifts it down by half,
        // e.g. height 800 with offY 100 gives y -450 and height 900.
        mAchievementPanel.SetRect(0, -(offY + mAchievementPanel.height) * 0.5f, mAchievementPanel.width, mAchievementPanel.height + offY);
        //基于Sprite
        GameObject self = mSprProgress.transform.parent.gameObject;
        mSprProgress.SetAnchor(self, 55, 19, -55, -106);

        // Waits 0.02 s after the anchor is set before reading the bar height, then spaces the
        // seven markers at sixths of it plus 3: with height 240, marker 1 sits at 43 and marker 6
        // at 243. i * 20 is integer math, but dividing by 120f makes the rest float.
        TimerUtil.SetCountdown(0.02f, () =>
        {
            float height = mSprProgress.localSize.y;
            for (int i = 0; i < mWidgets.Length; i++)
            {
                mWidgets[i].transform.localPosition = new Vector3(0, i * 20 / 120f * height + 3, 0);
            }
        });
    }

    int OnSortByCustom(Transform t1, Transform t2)
    {

        // Row names must parse as integers or int.Parse throws; e.g. "0" against "2" returns -1 so
        // row 0 comes first, and equal names return 1.
        int id1 = int.Parse(t1.gameObject.name);
        int id2 = int.Parse(t2.gameObject.name);
        if (id1 >= id2)
        {
            return 1;
        }
        else
        {
            return -1;
        }
    }

    protected override void Enable()
    {
        // Registered here and removed in Dormancy, so message 9002 reaches this view only while it
        // is active.
        Message.instance.Add(9002, this);

        // Opens on the achievement tab only when it has badge points and the main task has none;
        // otherwise on the quest tab.
        if (DatabaseManager.TrackPointDatabase.GetPoint(ePointType.AchievementTask) > 0 && DatabaseManager.TrackPointDatabase.GetPoint(ePointType.MainTask) <= 0)
        {
            mToggles[1].value = true;
        }
        else
        {
            mToggles[0].value = true;
        }
        mDailyScroll.ResetPosition();

        if (!isInit)
        {
            isInit = true;
            // First-time build of all four sections, done after the tab is chosen.
            mAchievementScroll.SetParent(mAchievementScroll.gameObject);
            InitShowTask();
        }

        for (int i = 0; i < trackPoints.Length; i++)
        {
            trackPoints[i].Show();
        }
        //发送请求任务列表
        Client.Instance.ClientSender.SendTaskList();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(9002, this);
        for (int i = 0; i < trackPoints.Length; i++)
        {
            trackPoints[i].Close();
        }
    }

    /// <summary>
    /// Only command 9002 is handled, and its first argument must be a TaskData.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 9002)
        {
            ClaimeAchievement((TaskData)data[0]);
        }
    }

    void ShowText()
    {
        mLabMainTitle.text = LanguageManager.Instance.GetLanguage("MainTask");
        mLabDailyTitle.text = LanguageManager.Instance.GetLanguage("DailyTask");
        mLabTaskToggle.text = LanguageManager.Instance.GetLanguage("Task");
        mLabAchievementToggle.text = LanguageManager.Instance.GetLanguage("Achievement");
        mLabTodayScore.text = LanguageManager.Instance.GetLanguage("TodayScore");
        mLabClaimed.text = LanguageManager.Instance.GetLanguage("Claimed");
    }

    void InitShowTask()
    {

        RefreshDailyQuest();
        RefreshAchievementQuest();
        RefreshMainQuest();
        RefreshDailyRewordQuest();
    }

    /// <summary>
    /// Redraws just the section for the given type; any other type does nothing.
    /// </summary>
    public void UpdateTask(eTaskType type)
    {
        switch (type)
        {
            case eTaskType.Main:
                RefreshMainQuest();
                break;
            case eTaskType.DailyReword:
                RefreshDailyRewordQuest();
                break;
            case eTaskType.Achievement:
                RefreshAchievementQuest();
                break;
            case eTaskType.Daily:
                RefreshDailyQuest();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 主线任务刷新
    /// </summary>
    void RefreshMainQuest()
    {
        mainTask = DatabaseManager.TaskDataBase.GetCurrentTask();
        if (mainTask != null)
        {
            // Icon and amount come from reward entry "1", items 1 and 2, and are set only when
            // there is exactly one reward; otherwise the previous icon and number stay.
            if (mainTask.mainTaskCfg.reward.Count == 1)
            {
                m_RecommendQuestIcon.spriteName = LanguageManager.Instance.GetPropertyIcon(mainTask.mainTaskCfg.reward["1"][1]);
                m_Label_RecommendRewordNum.text = MathUtil.SetDiamondNum(mainTask.mainTaskCfg.reward["1"][2]);
            }

            // buildingType is read both as an army type and as a building type; the army name is
            // used when one exists, else the building name, and it fills {0} of the task name
            // while num fills {1}.
            ArmyConfig armyCfg = DatabaseManager.ArmyDatabase.GetArmyCfgByType((eArmyType)mainTask.mainTaskCfg.buildingType);
            BuildingConfig buildCfg = DatabaseManager.BuildingDatabase.GetBuildingConfig((eBuildingType)mainTask.mainTaskCfg.buildingType);

            string type = string.Empty;
            if (armyCfg != null)
            {
                type = LanguageManager.Instance.GetLanguage(armyCfg.name.ToString());
            }
            else
            {
                type = LanguageManager.Instance.GetLanguage(buildCfg.name.ToString());
            }

            m_Label_RecommendQuestName.text = string.Format(mainTask.Name, type, mainTask.mainTaskCfg.num);

            // A Complete main task swaps the progress bar and goto button for the claim button.
            bool UnlackComplete = mainTask.Status == eTaskStatus.Complete;

            m_RecommendProgress.gameObject.SetActive(!UnlackComplete);
            m_Btn_Goto.gameObject.SetActive(!UnlackComplete);
            m_Btn_ReciveRecommend.gameObject.SetActive(UnlackComplete);

            // Float division gives the fill, e.g. 3 of 5 gives 0.6.
            m_RecommendProgress.value = (float)mainTask.Current / mainTask.Limit;
            m_Label_RecommendProgress.text = string.Format("{0}/{1}", mainTask.Current, mainTask.Limit);

        }
    }
    /// <summary>
    /// 每日任务刷新
    /// </summary>
    void RefreshDailyQuest()
    {
        dailyList = DatabaseManager.TaskDataBase.GetTaskList(eTaskType.Daily);
        for (int i = 0; i < dailyList.Count; i++)
        {
            // Reused and new rows both get their list index as name so the grid's custom sort
            // follows list order; new rows come from the pool under the grid.
            if (dailyItems.ContainsKey(dailyList[i].ID))
            {
                dailyItems[dailyList[i].ID].gameObject.name = i.ToString();
                dailyItems[dailyList[i].ID].ResetTask(dailyList[i]);
            }
            else
            {
                GameObject obj = PoolManager.Instance.GetGo(m_DailyItem, m_DailyGrid.transform);
                obj.name = i.ToString();
                DailyItem item = new DailyItem(obj);
                item.ResetTask(dailyList[i]);
                dailyItems.Add(dailyList[i].ID, item);
            }
        }
        // Flags the grid to lay out its rows again.
        m_DailyGrid.repositionNow = true;
    }

    /// <summary>
    ///每日积分任务
    /// </summary>
    void RefreshDailyRewordQuest()
    {
        m_Label_Integral.text = DatabaseManager.TaskDataBase.currentScore.ToString();
        // Fill is currentScore over MaxScore, e.g. 45 of 100 gives 0.45.
        m_IntegralProgress.value = (float)DatabaseManager.TaskDataBase.currentScore / DatabaseManager.TaskDataBase.MaxScore;

        dailyRewordList = DatabaseManager.TaskDataBase.dailRewordTasks;
        if (dailyRewordList != null)
        {
            for (int i = 0; i < dailyRewordList.Count; i++)
            {
                // Each reward task's ID is cast to a threshold, so IDs must be 20, 40, 60, 80 or
                // 100 or the lookup throws. Claimed hides the button and shows the opened sprite;
                // Complete swaps the button's Background for its effect.
                GameObject go = integralFiles[(eIntegralType)dailyRewordList[i].ID];
                bool iscomplete = dailyRewordList[i].Status == eTaskStatus.Claimed;
                go.SetActive(!iscomplete);
                integralOpen[(eIntegralType)dailyRewordList[i].ID].gameObject.SetActive(iscomplete);
                bool hasReward = dailyRewordList[i].Status == eTaskStatus.Complete;
                go.transform.FindChild("Background").gameObject.SetActive(!hasReward);
                go.transform.FindChild("effect").gameObject.SetActive(hasReward);
            }
        }
    }
    /// <summary>
    ///成就任务
    /// </summary>
    void RefreshAchievementQuest()
    {
        achievementList = DatabaseManager.TaskDataBase.GetTaskList(eTaskType.Achievement);
        // The list only grows: indices past its old count get new entries, earlier ones get new
        // data.
        int count = scrollDataList.Count;
        for (int i = 0, max = achievementList.Count; i < max; i++)
        {
            if (i >= count)
            {
                scrollDataList.Add(new ScrollData("AchievementItem", 586, 162, achievementList[i], -293));
            }
            else
            {
                scrollDataList[i].data = achievementList[i];
            }
        }
        mAchievementScroll.SetData(scrollDataList);
    }

    void ClaimeAchievement(TaskData task)
    {
        for (int i = 0; i < scrollDataList.Count; i++)
        {
            // Matches by achievement group, so the claimed task replaces the first entry of its
            // group, the scroll redraws and the search stops.
            if (task.achievementCfg.group == ((TaskData)scrollDataList[i].data).achievementCfg.group)
            {
                scrollDataList[i].data = task;
                mAchievementScroll.Refresh();
                break;
            }
        }
    }

    //领取主线任务
    void OnClickReciveRecomment(GameObject go)
    {
        // Sends the main task's ID and type to claim its reward.
        Client.Instance.ClientSender.SendTaskDraw(mainTask.ID,(int)mainTask.TaskType);
    }

    void OnClickGoto(GameObject go)
    {
        // Same state 2 rule as the popup's goto: outside it the state is switched and mainTask
        // stored in skipTask; inside it this view hides and TaskSkip runs.
        if (GameMain.instance.fsm.State != 2)
        {
            GameMain.instance.fsm.State = 2;
            DatabaseManager.TaskDataBase.skipTask = mainTask;
        }
        else
        {
            UIManager.Instance.HideView<TaskView>("TaskView");
            DatabaseManager.TaskDataBase.TaskSkip(mainTask);
        }
    }

    void OnChangeToggle()
    {
        // The title panel shows only on the achievement tab; the title text, daily scroll position
        // and achievement data are reset on every switch.
        mPanelShow.SetActive(!mToggles[0].value);
        if (mToggles[0].value)
        {
            mLabTitle.text = LanguageManager.Instance.GetLanguage("Task");
        }
        else
        {
            mLabTitle.text = LanguageManager.Instance.GetLanguage("Achievement");
        }
        mDailyScroll.ResetPosition();
        mAchievementScroll.SetData(scrollDataList);
    }

    void OnClickBack(GameObject go)
    {
        UIManager.Instance.ShowView<MainUIView>("MainUIView");
    }
    /// <summary>
    /// 点击积分打开奖励面板
    /// </summary>
    void OnClickIntegral(GameObject go)
    {

        // Finds the threshold of the clicked button, then the reward task with that ID, opens the
        // award view and sends it that task; if no task matches, nothing opens.
        foreach (KeyValuePair<eIntegralType, GameObject> item in integralFiles)
        {
            if (item.Value == go)
            {
                for (int i = 0; i < dailyRewordList.Count; i++)
                {
                    if ((int)item.Key == dailyRewordList[i].ID)
                    {
                        UIManager.Instance.ShowView<DailyTaskAwardView>("DailyTaskAwardView");
                        SendNotification("Open_DailyRewardTask", dailyRewordList[i]);
                        break;
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// Wraps one pooled daily row; the row and its goto button both call OnClickGoto, which uses
    /// the task from the last ResetTask.
    /// </summary>
    class DailyItem {
        GameObject m_gameObject;
        Transform m_Transform;
        UISprite m_RewrodIcon;
        UISprite m_Finish;
        UILabel m_Label_DailyTitle;
        UISprite m_Btn_DailyGoto;

        UISprite mSprBg;
        UISprite mSprUnlock;

        TaskData task;

        public GameObject gameObject {
            get { return m_gameObject; }
        }
        public Transform transform {
            get { return m_Transform; }
        }

        public DailyItem(GameObject go) {
            m_gameObject = go;
            m_Transform = m_gameObject.transform;
            m_RewrodIcon = m_Transform.FindChild("RewrodIcon").GetComponent<UISprite>();
            m_Finish = m_Transform.FindChild("Finish").GetComponent<UISprite>();
            m_Label_DailyTitle = m_Transform.FindChild("Label_DailyTitle").GetComponent<UILabel>();
            m_Btn_DailyGoto = m_Transform.FindChild("Btn_DailyGoto").GetComponent<UISprite>();

            mSprBg = m_Transform.FindChild("Spr_Bg").GetComponent<UISprite>();
            mSprUnlock = m_Transform.FindChild("Spr_Unlock").GetComponent<UISprite>();

            UIEventListener.Get(m_gameObject).onClick = OnClickGoto;
            UIEventListener.Get(m_Btn_DailyGoto.gameObject).onClick = OnClickGoto;
        }

        public void ResetTask(TaskData task)
        {
            this.task = task;
            // Finish shows only for open complete tasks, goto only for open unfinished ones, the
            // lock only for closed ones; closed rows also take the grey atlas.
            m_Finish.gameObject.SetActive(task.Status == eTaskStatus.Complete && task.IsOpen);
            m_Btn_DailyGoto.gameObject.SetActive(task.Status != eTaskStatus.Complete && task.IsOpen);
            mSprUnlock.gameObject.SetActive(!task.IsOpen);

            if (task.IsOpen)
                mSprBg.atlas = ResourceManager.instance.GetAtlas("GameMain", "GameMain");
            else
                mSprBg.atlas = ResourceManager.instance.GetAtlas("GameMain", "GameMainGrey");
            string st1 = string.Format(task.Name, task.Limit);
            // Reads as progress then name, e.g. (2/5),name, where the name is itself a template
            // filled with Limit.
            m_Label_DailyTitle.text = string.Format("({0}/{1}),{2}", task.Current, task.Limit, st1);
            // icon is a config ID looked up in ArtsConfig to get the sprite name.
            m_RewrodIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(task.dailyCfg.icon).pathWithName;
        }

        void OnClickGoto(GameObject go)
        {
            // Open tasks open the popup and then send it the task through QuestPopup_ResetData;
            // closed ones show why they are locked.
            if (task.IsOpen)
            {
                UIManager.Instance.ShowView<TaskPopupView>("TaskPopupView");
                UIManager.Instance.SendNotification("QuestPopup_ResetData", task);
            }
            else
            {
                UnlackDailyTip(task);
            }
        }

        //打开锁定按钮
        void UnlackDailyTip(TaskData task)
        {
            eTaskSkip type = (eTaskSkip)task.dailyCfg.skip;
            // A castle level below unlock shows the required level; otherwise the alert names the
            // building found from the task's skip type.
            if (task.dailyCfg.unlock > DatabaseManager.BuildingDatabase.CastleBuilding.Level)
            {
                UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("TowerLockTips"), task.dailyCfg.unlock));
                return;
            }
            eBuildingType buildType = DatabaseManager.TaskDataBase.GetSkipBuildType(type);
            UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("NotFindThisBuild"), GetBuildName(buildType)));
        }

        /// <summary>
        /// Localized name of the building config for the given type.
        /// </summary>
        string GetBuildName(eBuildingType type)
        {
            BuildingConfig cfgBuilding = DatabaseManager.BuildingDatabase.GetBuildingConfig(type);
            return LanguageManager.Instance.GetLanguage(cfgBuilding.name.ToString());
        }

    }
}
