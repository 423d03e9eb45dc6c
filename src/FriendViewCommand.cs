using System.Collections.Generic;

/// <summary>
/// Refreshes the friend view when the friends, the requests or the search result change.
/// </summary>
public class FriendViewCommand : SimpleCommand
{
	public const string REFRESH_FRIEND = "RefreshFriend";

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>{REFRESH_FRIEND};
	}

	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case REFRESH_FRIEND:
			(View as FriendView).Refresh();
			break;
		}
	}
}
