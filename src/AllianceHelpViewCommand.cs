/*
 * Forwards ALLIANCE_HELP_LIST to AllianceHelpView.ReceiveHelpInfo with no arguments, so any args
 * sent with the notification are dropped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class AllianceHelpViewCommand : SimpleCommand
{
	public const string ALLIANCE_HELP_LIST = "Alliance_Help_List";
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(new [] {ALLIANCE_HELP_LIST});
	}
	
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case ALLIANCE_HELP_LIST:
			(View as AllianceHelpView).ReceiveHelpInfo();
			break;
		}
	}
};
