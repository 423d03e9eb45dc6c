/*
 * Hands FindBindAccountView three strings from args when FIND_BIND_SET_INFO is posted. The string
 * casts let null through but throw on values of other types.
 */
using System.Collections.Generic;

public class FindBindAccountViewCommand : SimpleCommand
{
	public const string SET_INFO = "FIND_BIND_SET_INFO";
	
	public override IList<string> ListNotificationInterests ()
	{
		return new List<string>(){SET_INFO};
	}
	
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case SET_INFO:
			(View as FindBindAccountView).SetInfo ((string)args[0],(string)args[1],(string)args[2]);
			break;
		}
	}
}
