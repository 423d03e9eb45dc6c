/*
 * Routes ranking results to a RankboardView. Personal rankings go to SetPersonScrollData and
 * alliance rankings go to SetAllianceScrollData. The interest list holds both names, which match
 * the two cases in Execute.
 */
using System.Collections.Generic;
using Dragon;

public class RankboardViewCommand : SimpleCommand
{
    public const string RECIEVE_PERSON_RANKLIST = "RECIEVE_PERSON_RANKLIST";
    public const string RECIEVE_ALLIANCE_RANKLIST = "RECIEVE_ALLIANCE_RANKLIST";
    public RankboardViewCommand()
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> notiList = new List<string>();
        notiList.Add(RECIEVE_PERSON_RANKLIST);
        notiList.Add(RECIEVE_ALLIANCE_RANKLIST);
        return notiList;
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case RECIEVE_PERSON_RANKLIST:
                (this.View as RankboardView).SetPersonScrollData((List<RankUser>)args[0], (int)args[1], (int)args[2], (int)args[3]);
                break;
            case RECIEVE_ALLIANCE_RANKLIST:
                (this.View as RankboardView).SetAllianceScrollData((List<RankAlliance>)args[0], (RankAlliance)args[1]);
                break;
        }
    }
}
