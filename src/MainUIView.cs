using UnityEngine;

/// <summary>
/// The city HUD: the player's name, level and diamonds, and the main task to do next.
/// </summary>
[UI(Layer = UILayer.Default, CommandType = typeof(MainUIViewCommand))]
public class MainUIView : View
{
    private UILabel mLabName;
    private UILabel mLabLevel;
    private UILabel mLabDiamond;
    private UILabel mLabTaskTip;

    protected override void Start()
    {
        mLabName = GetChild("Top/PlayerInfo/Lbl_Name").GetComponent<UILabel>();
        mLabLevel = GetChild("Top/PlayerInfo/Lbl_Level").GetComponent<UILabel>();
        mLabDiamond = GetChild("Top/Diamond/Lbl_Diamond").GetComponent<UILabel>();
        mLabTaskTip = GetChild("Bottom/TaskTip/Lbl_Task").GetComponent<UILabel>();
    }

    protected override void Enable()
    {
        ResetProperty();
        RefreshTaskTip();
    }

    public void ResetProperty()
    {
        Player player = DatabaseManager.PlayerDatabase.Player;
        mLabName.text = player.nickName;
        mLabLevel.text = "Lv." + player.level;
        mLabDiamond.text = MathUtil.SetDiamondNum(player.GetPropertyValue(eProperty.Currency));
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

    public void RefreshTaskTip()
    {
        TaskDataBase tasks = DatabaseManager.TaskDataBase;
        mLabTaskTip.text = tasks.GetTaskList(eTaskType.Main).Count > 0 ? tasks.GetTipMainTask().Name : string.Empty;
    }
}
