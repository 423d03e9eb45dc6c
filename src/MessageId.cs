/// <summary>
/// Message ids of the war reports, sent as (int)MessageId.X; each is the MsgCMD id of the same message.
/// </summary>
public enum MessageId
{
    MSG_JumpMap = MsgCMD.Jump,
    MSG_Report_InfoDetail = MsgCMD.RequestWarInfoDetail,
}
