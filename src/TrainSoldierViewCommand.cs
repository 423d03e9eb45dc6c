/*
 * Handles Soldier_list by giving the BuildingData in args[0] to TrainSoldierView.GetBuildData. It
 * is the sole interest and the sole case in Execute.
 */
using System.Collections.Generic;
using Dragon;

public class TrainSoldierViewCommand : SimpleCommand
{
    public const string SOLDIER_LIST = "Soldier_list";
    public TrainSoldierViewCommand()
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> notiList = new List<string>();
        notiList.Add(SOLDIER_LIST);
        return notiList;
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case SOLDIER_LIST:
                (this.View as TrainSoldierView).GetBuildData((BuildingData)args[0]);
                break;
        }
    }
}
