/*
 * Routes Update_Task to TaskView.UpdateTask, passing the eTaskType unboxed from args[0]. No other
 * name is listed or handled.
 */
using System.Collections.Generic;
using Dragon;

public class TaskViewCommand : SimpleCommand
{
    public const string UPDATETASK = "Update_Task";
    public TaskViewCommand()
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> notiList = new List<string>();
        notiList.Add(UPDATETASK);
        return notiList;
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case UPDATETASK:
                (this.View as TaskView).UpdateTask((eTaskType)args[0]);
                break;
        }
    }
}
