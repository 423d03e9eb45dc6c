/*
 * Forwards OtherThaneInitData to an OtherThaneDetailView. It unpacks three ints, a
 * List<CityProgress> and a string from args by position into initData.
 */
using System.Collections.Generic;
using Dragon;

public class OtherThaneDetailViewCommand : SimpleCommand
{
    public const string OTHERTHANEINITDATA = "OtherThaneInitData";

    public OtherThaneDetailViewCommand()
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> notiList = new List<string>();
        notiList.Add(OTHERTHANEINITDATA);
        return notiList;
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case OTHERTHANEINITDATA:
                (this.View as OtherThaneDetailView).initData((int)args[0],(int)args[1],(int)args[2],(List<CityProgress>)args[3],(string)args[4]);
                break;

        }
    }
}
