using System.Collections.Generic;
using Dragon;

/// <summary>
/// War situation (军情): the marches aimed at the player's side, by gfbID. A reply or push carries
/// new or changed entries; the remaining time is kept as a server time.
/// </summary>
public class MilitaryDatabase
{
    private Dictionary<string, WarSituationInfo> situationDic;

    public MilitaryDatabase()
    {
        situationDic = new Dictionary<string, WarSituationInfo>();
    }

    public void WarSituationPush(List<WarSituationInfo> sit)
    {
        if (sit == null)
        {
            return;
        }
        for (int i = 0; i < sit.Count; i++)
        {
            sit[i].last += DatabaseManager.SysTime;
            situationDic[sit[i].gfbID] = sit[i];
        }
    }
}
