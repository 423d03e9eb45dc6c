using System.Collections.Generic;

/// <summary>
/// Listens to no events, so Execute is never reached through notifications.
/// </summary>
public class FriendViewCommand : SimpleCommand
{
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>{};
	}

	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		}
	}
}
