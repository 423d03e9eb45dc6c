/// <summary>
/// Implicit values 0 to 3, so an unset field reads as Warinfo.
/// </summary>
public enum DragItemType
{
    Warinfo,  //军情
    Information,  // 消息

    InfoAlliInvite, //联盟邀请函

    Investigation, //情报
}
