/*
 * Passes friend-accept events to a NewFriendView. Its one listed name, AcceptFriend, reaches
 * UpdateList with an eNewFriendOperate and an OtherPlayerData, taken from args in that order.
 */
using System.Collections.Generic;
using Dragon;
public class NewFriendViewCommand : SimpleCommand
{
    public const string ACCEPT_FRIEND = "AcceptFriend";
    public NewFriendViewCommand()
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> notiList = new List<string>();
        notiList.Add(ACCEPT_FRIEND);
        return notiList;
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case ACCEPT_FRIEND:
                (this.View as NewFriendView).UpdateList((eNewFriendOperate)args[0],(OtherPlayerData)args[1]);
                break;

        }
    }
}
