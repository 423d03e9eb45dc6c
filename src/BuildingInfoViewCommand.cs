/*
 * Forwards the building data from the SelectBuildingObj notification to
 * BuildingInfoView.SetSelectBuildGo.
 */
using System.Collections.Generic;

public class BuildingInfoViewCommand : SimpleCommand
{
    public const string SELECT_BUILDING_OBJ = "SelectBuildingObj";

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>(new string[] { SELECT_BUILDING_OBJ });
    }
    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case SELECT_BUILDING_OBJ:
                (this.View as BuildingInfoView).SetSelectBuildGo((BuildingData)args[0]);
                break;

            default:
                break;
        }
    }
}
