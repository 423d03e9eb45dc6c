/*
 * Lists no notification interests. Execute matches only the name "1", and that case does nothing,
 * so no call has any effect.
 */
using System.Collections.Generic;
using Dragon;

public class SeekFriendViewCommand : SimpleCommand
{
    public SeekFriendViewCommand()
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> notiList = new List<string>();
        return notiList;
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case "1":
                break;

        }
    }
}
