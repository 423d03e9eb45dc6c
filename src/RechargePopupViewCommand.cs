/*
 * Declares a command for the recharge popup with an empty interest list. Execute has no cases, so
 * it ignores every name it is given.
 */
using System.Collections.Generic;
using Dragon;

public class RechargePopupViewCommand : SimpleCommand
{
    public RechargePopupViewCommand()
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
        }
    }
}
