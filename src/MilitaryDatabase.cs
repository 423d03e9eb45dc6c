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
        Message.instance.Send(MsgCMD.ReceiveMilitary);
    }

    /// The marches still on their way, soonest first.
    public List<WarSituationInfo> GetSituations()
    {
        List<WarSituationInfo> list = new List<WarSituationInfo>();
        foreach (WarSituationInfo info in situationDic.Values)
        {
            if (info.last > DatabaseManager.SysTime)
            {
                list.Add(info);
            }
        }
        list.Sort((a, b) => a.last.CompareTo(b.last));
        return list;
    }
}
