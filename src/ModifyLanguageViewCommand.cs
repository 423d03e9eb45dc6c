/*
 * Passes the language string in args[0] to ModifyLanguageView.setLanguage when
 * SET_ALLIANCE_LANGUAGE is posted. The cast accepts null but not values of other types.
 */
using System.Collections.Generic;
using Dragon;


public class ModifyLanguageViewCommand : SimpleCommand
{
	public const string SET_ALLIANCE_LANGUAGE = "SET_ALLIANCE_LANGUAGE";
	
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){SET_ALLIANCE_LANGUAGE};
	}
	
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case SET_ALLIANCE_LANGUAGE:
			(View as ModifyLanguageView).setLanguage((string)args[0]);
			break;
		}
	}
}
