/// <summary>
/// Red-point kinds. Up to AchievementTask they are counted per type (RedPointInfoPush.type and the
/// login counts); the ones from 101 are sums that TrackPointDatabase.GetPoint works out.
/// </summary>
public enum ePointType
{
    WarInfo = 1,
    AllianceHelp = 2,
    Military = 3,
    AllianceInvite = 4,
    Investigation = 5,
    MainTask = 6,
    AchievementTask = 7,

    Task = 101,
    Information = 102,
    Info = 103,
    Alliance = 104,
}
