/*
 * Forwards Wish_Refresh notifications to the bound WishPoolView, unpacking args as an int, a
 * SuppTimes and a ResourceData in that order.
 */
using Dragon;
using System.Collections.Generic;

/// <summary>
/// 祈愿池命令
/// </summary>
public class WishPoolViewCommand : SimpleCommand
{
    public const string WISH_REFRESH = "Wish_Refresh";
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>(new string[] { WISH_REFRESH });
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case WISH_REFRESH:
                (View as WishPoolView).RefreshWishCount((int)args[0], (SuppTimes)args[1], (ResourceData)args[2]);
                break;
        }
    }
}
