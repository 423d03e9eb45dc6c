/// <summary>
/// Integer message ids, grouped by feature into numeric ranges: general UI from 1001, building from
/// 2001, map from 2100, battle from 2200, chat from 2300, alliance from 3000, rank list from 4001,
/// war info and technology from 8001, and views from 9001. WarInfoDatabase passes RequestWarInfo to
/// Message.instance.Send after each change to its reports. Values are plain ints, so each one has
/// to stay unique across all groups, or two messages cannot be told apart by value.
/// </summary>
public class MsgCMD 
{
    public const int SHOW = 1001;
    public const int CLOSE = 1002;
    public const int DISPOSE = 1003;
    public const int CameraChange = 1004;
    public const int ChangeSceneAnimation = 1005;
    public const int Dialog = 1006;
    //Build
    public const int CancelLookBuild = 2001;
    public const int CancelLookGrid = 2002;
    public const int NearBuild = 2003;
    public const int SetHomeBuild = 2004;
    public const int RemoveHomeBuild = 2005;
    public const int JumpToBuild = 2006;
    public const int JumpToGrid = 2007;
    public const int Jump = 2008;
    public const int HarvestRes = 2009;
    public const int ShowBuildOperate = 2010;
    public const int BuildingUpLv = 2011;
    //Map
    public const int MapGrid = 2100;
    public const int MapArmyLine = 2101;
    public const int MapJumpPos = 2102;
    public const int MapCenterPos = 2103;
    public const int MapArmyPos = 2104;
    public const int CancelMapOperate = 2105;
    public const int MapOperateData = 2106;
    public const int MapOperateArmy = 2107;
    public const int MapMoveCity = 2108;
    //Battle
    public const int Battle = 2200;
    public const int BattleAcc = 2201;
    public const int BattleRecall = 2202;
    public const int BattleReqsDetails = 2203;
    public const int BattleRecvDetails = 2204;
    public const int BattleQueue = 2205;
    public const int InvestigationInfo = 2206;
    //Chat
    public const int ChatAddData = 2300;
    public const int ChatClearInput = 2301;
    //View
    public const int RefreshLevelUpView = 9001;
    public const int ClaimeAchievementTask = 9002;
    public const int ReceiveMilitary = 9003;
    public const int CostResTip = 9004;
    public const int SpeedUpTip = 9005;
    public const int ResTitleShow = 9006;
    public const int RefreshViewPoint = 9007;
    public const int TrackPointChange = 9008;
    public const int MapResExplain = 9009;
    public const int MapResCollect = 9010;
    public const int OpenSpyView = 9011;
    public const int AlliInvite = 9012;
    public const int ShowBuildInfoView = 9013;
    public const int OpenTipView = 9014;
    public const int TaskSkipRank = 9015;
    //Alliance
    public const int ReceiveKickoutAlliance = 3000;
    public const int ReceiveAllianceApplyDenyed = 3001;
    public const int RecieveAllianceNewsPush = 3002;
    //RankList
    public const int RANK_PRAISED = 4001;
    //WarInfo
    public const int RequestWarInfo = 8001;
    public const int RequestWarInfoDetail = 8002;
    public const int RequestTechnology = 8003;
    public const int SetTechnologyResearch = 8004;
    public const int RefreshTechnologyResearch = 8005;
    public const int SetTechnologyInfo = 8006;
    public const int SetReconInfoDetail = 8007;
} 
