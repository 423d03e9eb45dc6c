/*
 * Passes the BuildingData in args[0] and the GameObject in args[1] to BuildingDetailsView when
 * BuildingSelect is posted. Both arguments are required.
 */
using System.Collections.Generic;
using UnityEngine;
//点击建筑 弹出建筑详情
public class BuildingDetailViewCommand : SimpleCommand
{
	public const string BUILDING_SELECT = "BuildingSelect";

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){BUILDING_SELECT};
	}

	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case BUILDING_SELECT:
			(View as BuildingDetailsView).InitBuildingDetail ((BuildingData)args [0],(GameObject)args[1]);
			break;
		}
	}
	
}
