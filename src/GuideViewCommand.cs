/*
 * Passes one string from args[0] to GuideView on "SET_INFO". This value differs from
 * FindBindAccountViewCommand's "FIND_BIND_SET_INFO", so the two never overlap.
 */
using System.Collections.Generic;

public class GuideViewCommand : SimpleCommand
{
	public const string SET_INFO = "SET_INFO";
	
	public override IList<string> ListNotificationInterests ()
	{
		return new List<string>(){SET_INFO};
	}
	
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case SET_INFO:
			(View as GuideView).SetInfo((string)args[0]);
			break;
		}
	}
}
