/*
 * Opens DailyTaskAwardView with the DailyRewordTask in args[0] when Open_DailyRewardTask is
 * posted. An object of another type there throws InvalidCastException.
 */
using System.Collections.Generic;

public class DailyTaskAwardViewCommand : SimpleCommand
{
	public const string OPEN_DAILY_REWARD_TASK = "Open_DailyRewardTask";

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){OPEN_DAILY_REWARD_TASK};
	}
	
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case OPEN_DAILY_REWARD_TASK:
			(View as DailyTaskAwardView).SetData ((DailyRewordTask)args [0]);
			break;
		}
	}
}
