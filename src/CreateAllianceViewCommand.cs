/*
 * Refreshes the settings display of CreateAllianceView when SHOW_SET_INFO is posted; any arguments
 * are ignored.
 */
using System.Collections.Generic;

public class CreateAllianceViewCommand : SimpleCommand
{
	public const string SHOW_SET_INFO="SHOW_SET_INFO";

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){SHOW_SET_INFO};
	}
	
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case SHOW_SET_INFO:
			(View as CreateAllianceView).SetViewInfo();
		break;
		}
	}
}
