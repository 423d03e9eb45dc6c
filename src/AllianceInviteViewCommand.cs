/*
 * Routes alliance invite notifications to AllianceInviteView. ListNotificationInterests names the
 * notifications this command receives, and Execute switches on the name to pick the view call.
 */
using System.Collections.Generic;
using Dragon;

public class AllianceInviteViewCommand : SimpleCommand
{
	public const string RECIEVE_INVITE_LIST = "RECIEVE_INVITE_LIST";
	public const string SEARCH_MEMBER_INFO = "Search_Member_Info";

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){RECIEVE_INVITE_LIST,SEARCH_MEMBER_INFO};
	}

	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case RECIEVE_INVITE_LIST:
			(View as AllianceInviteView).ReceiveiInviteList((List<InviteUser>)args[0],(int)args[1]);
			break;
		}
	}
}
