/*
 * Gives BuildingConstructionSecView its data when BuildSelect_construc_sec is posted, choosing
 * between two SetData overloads by the argument count.
 */
using System.Collections.Generic;
using UnityEngine;

//建筑升级,建造选择回调命令
public class BuildingConstructionSecCommand : SimpleCommand
{
	public const string BUILDINGSELECT_LEVELUP = "BuildSelect_construc_sec";

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){BUILDINGSELECT_LEVELUP};
	}

	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case BUILDINGSELECT_LEVELUP:
			// The fast shop hands back only the config on closing (UIFastShopView.cs:59).
			if (args.Length == 1)
				(View as BuildingConstructionSecView).SetData ((BuildingConfig)args [0]);
			else
				(View as BuildingConstructionSecView).SetData ((BuildingConfig)args [0], (GridData)args [1],(GameObject)args[2]);
			break;
		}
	}
	
}
