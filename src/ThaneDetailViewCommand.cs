/*
 * Calls ChangeNameSucceed on the ThaneDetailView for the notification string CHANGE_NICKNAME.
 * Senders must use that value, which differs from the constant's name CHANGE_SUCCEED.
 */
using System.Collections.Generic;
using Dragon;

public class ThaneDetailViewCommand : SimpleCommand
{
    public const string CHANGE_SUCCEED = "CHANGE_NICKNAME";
    public ThaneDetailViewCommand()
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> notiList = new List<string>();
        notiList.Add(CHANGE_SUCCEED);
        return notiList;
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case CHANGE_SUCCEED:
				(this.View as ThaneDetailView).ChangeNameSucceed();
                break;
        }
    }
}
