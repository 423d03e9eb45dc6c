/// <summary>
/// Message ids sent as (int)Msg.X; each is the MsgCMD id of the same message, so senders and
/// listeners of either name meet.
/// </summary>
public enum Msg
{
    JUMPTO_UPGRADE_VIEW = MsgCMD.Jump,                  //JumpLogic
    CLAIM_TASK = MsgCMD.ClaimeAchievementTask,          //TaskView 9002
    ON_RANK = MsgCMD.TaskSkipRank,                      //MsgConst.IS_RANK
    RECEIVE_PUSH_RED_POINT = MsgCMD.RefreshViewPoint,
    MSG_DATABASE_RED_POINT_UPDATE = MsgCMD.TrackPointChange,
    FORGINGCOMPLETE = MsgCMD.RefreshTechnologyResearch, //a technology level finished, with its ArmyConfig
}
