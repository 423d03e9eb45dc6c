using UnityEngine;

/// <summary>
/// The city HUD: the player's avatar, name and level, diamonds and resources, the main task to do
/// next, and the buttons to the screens that start from the city: tasks, chat, backpack, the
/// player's detail, friends, the alliance, mail and the world map.
/// </summary>
[UI(Layer = UILayer.Default, CommandType = typeof(MainUIViewCommand))]
public class MainUIView : View
{
    private UISprite mSprIcon;
    private UILabel mLabName;
    private UILabel mLabLevel;
    private UILabel mLabDiamond;
    private UILabel mLabGold;
    private UILabel mLabWood;
    private UILabel mLabStone;
    private UILabel mLabIron;
    private UILabel mLabTaskTip;
    private TrackPoint[] trackPoints;

    protected override void Start()
    {
        mSprIcon = GetChild("Top/PlayerInfo/Spr_Icon").GetComponent<UISprite>();
        mLabName = GetChild("Top/PlayerInfo/Lbl_Name").GetComponent<UILabel>();
        mLabLevel = GetChild("Top/PlayerInfo/Lbl_Level").GetComponent<UILabel>();
        mLabDiamond = GetChild("Top/Diamond/Lbl_Diamond").GetComponent<UILabel>();
        mLabGold = GetChild("Top/Resource/Lbl_Gold").GetComponent<UILabel>();
        mLabWood = GetChild("Top/Resource/Lbl_Wood").GetComponent<UILabel>();
        mLabStone = GetChild("Top/Resource/Lbl_Stone").GetComponent<UILabel>();
        mLabIron = GetChild("Top/Resource/Lbl_Iron").GetComponent<UILabel>();
        mLabTaskTip = GetChild("Bottom/TaskTip/Lbl_Task").GetComponent<UILabel>();

        UIEventListener.Get(GetChild("Top/PlayerInfo")).onClick = go => UIManager.Instance.ShowView("ThaneDetailView");
        UIEventListener.Get(GetChild("Bottom/Btn_Task")).onClick = go => UIManager.Instance.ShowView("TaskView");
        UIEventListener.Get(GetChild("Bottom/Btn_Chat")).onClick = go => UIManager.Instance.ShowView("ChatView");
        UIEventListener.Get(GetChild("Bottom/Btn_BackPack")).onClick = go => UIManager.Instance.ShowView("BackPackView");
        UIEventListener.Get(GetChild("Bottom/Btn_Friend")).onClick = go => UIManager.Instance.ShowView("FriendView");
        UIEventListener.Get(GetChild("Bottom/Btn_Mail")).onClick = go => UIManager.Instance.ShowView("WarInfoView");
        // The alliance reply opens the alliance screen, or the joining screen for a player with none.
        UIEventListener.Get(GetChild("Bottom/Btn_Alliance")).onClick = go => Client.Instance.ClientSender.RequestAllianceInfo();
        // The same button leads from the city to the world map and back.
        UIEventListener.Get(GetChild("Bottom/Btn_World")).onClick = OnClickWorld;

        trackPoints = new TrackPoint[] { NewTrackPoint(ePointType.Task, "Bottom/Btn_Task"),
            NewTrackPoint(ePointType.Alliance, "Bottom/Btn_Alliance"), NewTrackPoint(ePointType.Information, "Bottom/Btn_Mail") };
    }

    private TrackPoint NewTrackPoint(ePointType type, string button)
    {
        GameObject go = GetChild(button + "/Spr_TrackPoint");
        return new TrackPoint(type, go, go.GetComponentInChildren<UILabel>(true));
    }

    protected override void Enable()
    {
        ResetProperty();
        RefreshTaskTip();
        for (int i = 0; i < trackPoints.Length; i++)
        {
            trackPoints[i].Show();
        }
    }

    protected override void Dormancy()
    {
        for (int i = 0; i < trackPoints.Length; i++)
        {
            trackPoints[i].Close();
        }
    }

    public void ResetProperty()
    {
        Player player = DatabaseManager.PlayerDatabase.Player;
        mSprIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(player.icon).pathWithName;
        mLabName.text = player.nickName;
        mLabLevel.text = "Lv." + player.level;
        mLabDiamond.text = MathUtil.SetDiamondNum(player.GetPropertyValue(eProperty.Currency));
        mLabGold.text = MathUtil.ResourceCountConversion(player.GetPropertyValue(eProperty.Gold));
        mLabWood.text = MathUtil.ResourceCountConversion(player.GetPropertyValue(eProperty.Wood));
        mLabStone.text = MathUtil.ResourceCountConversion(player.GetPropertyValue(eProperty.Stone));
        mLabIron.text = MathUtil.ResourceCountConversion(player.GetPropertyValue(eProperty.IronOre));
    }

    /// <summary>
    /// A property changed by value (type is its eProperty): the HUD shows the new values, and a
    /// change of diamonds floats up from their count.
    /// </summary>
    public void RefreshVarProperty(int type, int value, bool isAdd)
    {
        ResetProperty();
        if ((eProperty)type == eProperty.Currency && value != 0)
        {
            UIManager.AlertView((isAdd ? "+" : "-") + MathUtil.SetDiamondNum(value), mLabDiamond.transform.position, true);
        }
    }

    /// <summary>
    /// The first main task not yet done, with its progress; its name is a format of the building
    /// (or soldier) type and the count, as TaskView shows it.
    /// </summary>
    public void RefreshTaskTip()
    {
        TaskDataBase tasks = DatabaseManager.TaskDataBase;
        if (tasks.GetTaskList(eTaskType.Main).Count == 0)
        {
            mLabTaskTip.text = string.Empty;
            return;
        }
        TaskData task = tasks.GetTipMainTask();
        ArmyConfig armyCfg = DatabaseManager.ArmyDatabase.GetArmyCfgByType((eArmyType)task.mainTaskCfg.buildingType);
        int name = armyCfg != null ? armyCfg.name : DatabaseManager.BuildingDatabase.GetBuildingConfig((eBuildingType)task.mainTaskCfg.buildingType).name;
        mLabTaskTip.text = string.Format(task.Name, LanguageManager.Instance.GetLanguage(name.ToString()), task.mainTaskCfg.num)
            + string.Format(" ({0}/{1})", task.Current, task.Limit);
    }

    private void OnClickWorld(GameObject go)
    {
        GameMain.instance.fsm.State = GameMain.instance.fsm.State == SceneState.Map ? SceneState.Home : SceneState.Map;
    }
}
