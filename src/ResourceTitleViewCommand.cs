/*
 * Forwards ShowResTitle to a ResourceTitleView by passing the ResourceTitleCallback in args[0] to
 * ResetCallback. It is the only notification listed or handled.
 */
using System.Collections.Generic;
using Dragon;

public class ResourceTitleViewCommand : SimpleCommand
{
    public const string SHOW_RES_TITLE = "ShowResTitle";
    public ResourceTitleViewCommand()
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> notiList = new List<string>();
        notiList.Add(SHOW_RES_TITLE);
        return notiList;
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case SHOW_RES_TITLE:
                (this.View as ResourceTitleView).ResetCallback((ResourceTitleCallback)args[0]);
                break;

        }
    }
}
