using System.Collections.Generic;

public class FindBindAccountViewCommand : SimpleCommand
{
	/// <summary>
	/// This string is also used by GuideViewCommand. Both commands react if both are registered.
	/// </summary>
	public const string SET_INFO = "SET_INFO";
	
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
