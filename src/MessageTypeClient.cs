/// <summary>
/// Message ids the building database sends. Where the payload is one HomeBuildLogic reads, the id
/// is that message's: SetHero (BuildingData) redraws the building, CompleteBuilding (area id)
/// clears its plot, RefreshZOrder (area id) plays the level-up effect, BuildingHarvest (area,
/// value, limit, property) flies the harvest.
/// </summary>
public class MessageTypeClient
{
    public const int SetHero = MsgConst.BUILD;
    public const int CompleteBuilding = MsgConst.DESTROY_BUILD;
    public const int RefreshZOrder = MsgConst.BUILDING_UP_LV;
    public const int BuildingHarvest = MsgConst.HARVEST_RES;
    public const int SpeedUpTip = MsgCMD.SpeedUpTip;
    public const int BuildNumber = 2012;
    public const int BuildingLevelUp = 2013;
    public const int RefreshCityBackground = 2014;
    public const int DoomsDayClock = 2015;
}
