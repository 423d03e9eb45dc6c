/// <summary>
/// Message ids the network replies and databases send as (int)GameCmd.X; each is the MsgCMD id of
/// the same message (NOTIFICATION_HERO_INFO is the 2204 BattleDetailsView waits for).
/// </summary>
public enum GameCmd
{
    NOTIFICATION_MAP_UPDATE = MsgCMD.MapGrid,
    NOTIFICATION_MAP_ARMY_CHECK = MsgCMD.MapArmyLine,
    NOTIFICATION_HERO_INFO = MsgCMD.BattleRecvDetails,
    NOTIFICATION_SPY_INFO = MsgCMD.InvestigationInfo,
    NOTIFICATION_EXITALLIANCE = MsgCMD.ReceiveKickoutAlliance,
    NOTIFICATION_ALLIANCE_UPDATE = MsgCMD.ReceiveAllianceApplyDenyed,
    NOTIFICATION_ALLIANCE_PUSH = MsgCMD.RecieveAllianceNewsPush,
    NOTIFICATION_PRAISE_USER_SUCC = MsgCMD.RANK_PRAISED,
}
