/*
 * String names of UI windows, each equal to its own field name, so code can name a window without
 * repeating literals. GameMain passes LoadingView to UIManager.ShowView before its first load.
 */
using UnityEngine;
public class WindowName
{
    public const string WaitView = "WaitView";
    /// <summary>
    /// Shown by GameMain.InitLoad at startup, before the Resource list begins loading and before
    /// any scene state exists.
    /// </summary>
    public const string LoadingView = "LoadingView";
    public const string LoginView = "LoginView";
    public const string ChatView = "ChatView";
    public const string MainUIView = "MainUIView";
    public const string BuildingView = "BuildingView";
    public const string SpeedUpTipView="SpeedUpTipView";
    public const string BuyLackPropertyView = "BuyLackPropertyView";
    public const string MapMoveCityView = "MapMoveCityView";
    public const string MapOperateView = "MapOperateView";
    public const string MapFindView = "MapFindView";  
    public const string BattleDetailsView = "BattleDetailsView";
    public const string BattleRecallView = "BattleRecallView";
    public const string BattleView = "BattleView";
    public const string BattleAccView = "BattleAccView";
    public const string BattleQueueView = "BattleQueueView";
    public const string MapResExplainView = "MapResExplainView";
    public const string MapResCollectView = "MapResCollectView";
    public const string SpyView = "SpyView";
    public const string InformationView = "InformationView";
    public const string InvestigationView = "InvestigationView";
    public const string InfoAlliInviteView = "InfoAlliInviteView";
    public const string WarInfoView = "WarInfoView";
    public const string MilitaryInfoView = "MilitaryInfoView";
    public const string ReconInfoDetailView = "ReconInfoDetailView";
    public const string JoinAllianceView = "JoinAllianceView";
    public const string TipView = "TipView";
    public const string TaskView = "TaskView";
}
