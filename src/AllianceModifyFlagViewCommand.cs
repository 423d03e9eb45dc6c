/*
 * Opens the alliance flag editor: on Show_Alliance_Flag, Execute calls ShowView on the attached
 * AllianceModifyFlagView and takes nothing from args.
 */
using System.Collections.Generic;


public class AllianceModifyFlagViewCommand : SimpleCommand
{
	public const string SHOW_ALLIANCE_FLAG = "Show_Alliance_Flag";
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){SHOW_ALLIANCE_FLAG};
	}

	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case SHOW_ALLIANCE_FLAG:
			(View as AllianceModifyFlagView).ShowView();
			break;

		}
	}
}
