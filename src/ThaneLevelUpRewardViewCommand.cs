/*
 * Handles LevelUp by passing the ResourceData in args[0] to LevelUpTip on the
 * ThaneLevelUpRewardView. No other name is listed or handled.
 */
using System.Collections.Generic;
using Dragon;

public class ThaneLevelUpRewardViewCommand : SimpleCommand
{
    public const string PLAYER_LEVEL_UP = "LevelUp";
    public ThaneLevelUpRewardViewCommand()
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> notiList = new List<string>();
        notiList.Add(PLAYER_LEVEL_UP);
        return notiList;
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case PLAYER_LEVEL_UP:
                (this.View as ThaneLevelUpRewardView).LevelUpTip((ResourceData)args[0]);
                break;
        }
    }
}
