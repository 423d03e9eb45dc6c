/// <summary>
/// Message ids of the home city (HomeBuildLogic), the MsgCMD ids of the same messages.
/// </summary>
public class MsgConst
{
    public const int EXIT_LOOK_BUILD = MsgCMD.CancelLookBuild;
    public const int CANCEL_LOOK_GRID = MsgCMD.CancelLookGrid;
    public const int NEAR_BUILD = MsgCMD.NearBuild;
    public const int BUILD = MsgCMD.SetHomeBuild;
    public const int DESTROY_BUILD = MsgCMD.RemoveHomeBuild;
    public const int JUMP_BUILD = MsgCMD.JumpToBuild;
    public const int JUMP_GRID = MsgCMD.JumpToGrid;
    public const int HARVEST_RES = MsgCMD.HarvestRes;
    public const int SHOW_BUILD_OPERATE = MsgCMD.ShowBuildOperate;
    public const int BUILDING_UP_LV = MsgCMD.BuildingUpLv;
    public const int IS_RANK = MsgCMD.TaskSkipRank;
}
