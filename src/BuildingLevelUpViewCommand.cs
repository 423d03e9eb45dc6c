/*
 * Gives BuildingLevelUpView the BuildingData from args[0] on "BuildSelect_levelUp". That string
 * differs from the construction command's same-named constant, so the two do not collide.
 */
using System.Collections.Generic;
//建筑升级
public class BuildingLevelUpViewCommand : SimpleCommand
{
	public const string BUILDINGSELECT_LEVELUP = "BuildSelect_levelUp";

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){BUILDINGSELECT_LEVELUP};
	}

	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case BUILDINGSELECT_LEVELUP:
			(View as BuildingLevelUpView).SetData ((BuildingData)args[0]);
			break;
		}
	}
	
}
