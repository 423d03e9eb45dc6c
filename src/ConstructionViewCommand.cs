/*
 * Opens ConstructionView for one of two grid kinds. Both notifications carry the same GridData and
 * BuildingConfig pair and differ only in the eBuildingGrid value that this command supplies.
 */
using System.Collections.Generic;
// 建设界面命令
public class ConstructionViewCommand : SimpleCommand
{
	public const string RESOURCES_CONSTRUCTION = "Resources_Construction";
	public const string FEATURES_CONSTRUCTION  = "Features_Construction";

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){RESOURCES_CONSTRUCTION,FEATURES_CONSTRUCTION};
	}
	
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case FEATURES_CONSTRUCTION:
			(View as ConstructionView).SetData (eBuildingGrid.Fea,(GridData)args[0],(BuildingConfig)args[1]);
			break;
		case RESOURCES_CONSTRUCTION:
			(View as ConstructionView).SetData (eBuildingGrid.Res,(GridData)args[0],(BuildingConfig)args[1]);
			break;
		}
	}
}
