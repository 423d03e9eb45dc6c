/*
 * On BuildingSelectInitButtonList, hands BuildingView a string, the eBuildSelect entries, and the
 * callback to run with the chosen one. It also passes a Transform and the building's data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
//设置建造按钮 命令
public class BuildingViewCommand : SimpleCommand
{
	public const string BUILDINGSELECT_INITBUTTONLIST = "BuildingSelectInitButtonList";

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){BUILDINGSELECT_INITBUTTONLIST};
	}

	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case BUILDINGSELECT_INITBUTTONLIST:
			(View as BuildingView).SetData (args[0].ToString(),(List<eBuildSelect>)args[1],(Action<eBuildSelect>)args[2],(Transform)args[3],(BuildingData)args[4]);
			break;
		}
	}
	
}
