/// <summary>
/// Type of a finished-building notice (NotifyMessage.buildNotify.type), numbered as eCBuildingType.
/// </summary>
public enum BuildNotifyType
{
    Build = 1,
    LvUp = 2,
    Destroy = 3,
}
