/*
 * Forwards QuestPopup_ResetData to a TaskPopupView, handing the TaskData in args[0] to ResetData.
 * It is the sole name in the interest list and the sole case in Execute.
 */
using System.Collections.Generic;
using Dragon;

public class TaskPopupViewCommand : SimpleCommand
{
    public const string QUESTPOPUP_RESETDATA = "QuestPopup_ResetData";
    public TaskPopupViewCommand()
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> notiList = new List<string>();
        notiList.Add(QUESTPOPUP_RESETDATA);
        return notiList;
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case QUESTPOPUP_RESETDATA:
                (this.View as TaskPopupView).ResetData((TaskData)args[0]);
                break;

        }
    }
}
