/*
 * Handles one notification, RECHARGE_SUC_SET_DIAMONS, by calling setDiamonds on the RechargeView.
 * args is never read, so senders need pass nothing.
 */
using System.Collections.Generic;
using Dragon;

public class RechargeViewCommand : SimpleCommand
{
    public const string RECHARGE_SUC_SET_DIAMONS = "RECHARGE_SUC_SET_DIAMONS";
    public RechargeViewCommand()
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> notiList = new List<string>();
        notiList.Add(RECHARGE_SUC_SET_DIAMONS);
        return notiList;
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case RECHARGE_SUC_SET_DIAMONS:
                (this.View as RechargeView).setDiamonds();
                break;
        }
    }
}
