/*
 * Forwards alliance management notifications to AllianceManageView: one shows the settings screen
 * from four values, the other updates the language it displays.
 */
using System.Collections.Generic;
using Dragon;
public class AllianceManageViewCommand : SimpleCommand
{
	public const string SHOW_ALLIANCE_SET = "Show_Alliance_Set";
	public const string ALLIANCE_LANGUAGE_SETTING = "ALLIANCE_LANGUAGE_SETTING";
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){SHOW_ALLIANCE_SET,ALLIANCE_LANGUAGE_SETTING};
	}

	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case SHOW_ALLIANCE_SET:
			(View as AllianceManageView).ShowView((eAllianceStatus)(int)args[0],(bool)args[1],(int)args[2],(int)args[3]);
			break;
		case ALLIANCE_LANGUAGE_SETTING:
			(View as AllianceManageView).UpdateLanguageSet((string)args[0]);
			break;
		}
	}
}
