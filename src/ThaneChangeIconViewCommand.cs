/*
 * Lists no notification interests. Execute matches only the name "1", whose case is empty, so
 * every call leaves the view untouched.
 */
using System.Collections.Generic;
using Dragon;

public class ThaneChangeIconViewCommand : SimpleCommand
{
    public ThaneChangeIconViewCommand()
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
