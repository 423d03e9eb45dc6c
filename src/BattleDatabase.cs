using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// Marches on the world map by gfbID, and the player's scout reports. Times arrive as seconds
/// remaining and are kept as server times (DatabaseManager.SysTime based).
/// </summary>
public class BattleDatabase
{
    private List<SpyInfo> spyInfos;
    /// 侦查信息; a new list is announced with GameCmd.NOTIFICATION_SPY_INFO, as is each report deleted.
    public List<SpyInfo> SpyInfos
    {
        get { return spyInfos; }
        set
        {
            spyInfos = value;
            Message.instance.Send((int)GameCmd.NOTIFICATION_SPY_INFO);
        }
    }

    private Dictionary<string, BattleData> battleDic;
    /// Reports read in this session (the report itself carries no read mark).
    private HashSet<string> readSpyIds;

    public BattleDatabase()
    {
        battleDic = new Dictionary<string, BattleData>();
        spyInfos = new List<SpyInfo>();
        readSpyIds = new HashSet<string>();
    }

    /// A map query reply: the marches it lists replace the ones kept.
    public void SetBattleData(List<GoForBattleInfo> infos)
    {
        battleDic.Clear();
        if (infos != null)
        {
            for (int i = 0; i < infos.Count; i++)
            {
                SetBattleData(infos[i]);
            }
        }
    }

    /// One march changed; a march of type None has ended and is dropped.
    public BattleData SetBattleData(GoForBattleInfo info)
    {
        if ((BattleState)info.type == BattleState.None)
        {
            battleDic.Remove(info.gfbID);
            return null;
        }
        BattleData data;
        if (!battleDic.TryGetValue(info.gfbID, out data))
        {
            data = new BattleData();
            battleDic.Add(info.gfbID, data);
        }
        data.gfbID = info.gfbID;
        data.startX = info.start.x;
        data.startY = info.start.y;
        data.endX = info.end.x;
        data.endY = info.end.y;
        data.last = info.last + DatabaseManager.SysTime;
        data.startTime = data.last - info.need;
        data.attacker = info.attacker;
        data.nickname = GameUtils.BytesToString(info.nickname);
        data.attacker_gid = info.attacker_gid;
        data.attacker_gname = GameUtils.BytesToString(info.attacker_gname);
        data.defencer = info.defencer;
        data.defencer_gid = info.defencer_gid;
        data.type = (BattleState)info.type;
        data.times = info.times;
        data.march_type = info.march_type;
        float x, y;
        MapUtils.GridToWorld(data.startX, data.startY, out x, out y);
        data.startPos = new Vector3(x, 0, y);
        MapUtils.GridToWorld(data.endX, data.endY, out x, out y);
        data.endPos = new Vector3(x, 0, y);
        return data;
    }

    /// The player's own march set out.
    public void Battle(GoForBattleInfo info)
    {
        SetBattleData(info);
        Message.instance.Send((int)GameCmd.NOTIFICATION_MAP_ARMY_CHECK);
    }

    /// A march (or its way back) was sped up; an open speed-up view gets the new times by 2201.
    public void BattleAcc(ResourceData cost, GoForBattleInfo info)
    {
        DatabaseManager.PlayerDatabase.SetResourceData(cost, false);
        BattleData data = SetBattleData(info);
        Message.instance.Send((int)GameCmd.NOTIFICATION_MAP_ARMY_CHECK);
        if (data != null)
        {
            Message.instance.Send(2201, data);
        }
    }

    /// A march was called back; it now heads home.
    public void BattleRecall(ResourceData cost, GoForBattleInfo info)
    {
        DatabaseManager.PlayerDatabase.SetResourceData(cost, false);
        SetBattleData(info);
        Message.instance.Send((int)GameCmd.NOTIFICATION_MAP_ARMY_CHECK);
    }

    /// Every march known, the player's and others'.
    public List<BattleData> GetBattleDatas()
    {
        return new List<BattleData>(battleDic.Values);
    }

    /// <summary>
    /// The player's own marches still under way; one whose way home is over no longer counts.
    /// </summary>
    public List<BattleData> GetQueues()
    {
        List<BattleData> list = new List<BattleData>();
        long uid = DatabaseManager.PlayerDatabase.Player.uid;
        foreach (BattleData data in battleDic.Values)
        {
            if (data.attacker == uid && !(data.type == BattleState.Back && data.last <= DatabaseManager.SysTimeMS))
            {
                list.Add(data);
            }
        }
        return list;
    }

    /// A scout report was read: the scout red point counts one less, once per report.
    public void ReadSpyInfo(string spyId)
    {
        if (GetSpyInfo(spyId) != null && readSpyIds.Add(spyId))
        {
            DatabaseManager.TrackPointDatabase.SetPoint(ePointType.Investigation, 1, -1);
        }
    }

    public void RemoveSpyInfo(string spyId)
    {
        SpyInfo spy = GetSpyInfo(spyId);
        if (spy != null)
        {
            SpyInfos.Remove(spy);
            Message.instance.Send((int)GameCmd.NOTIFICATION_SPY_INFO);
        }
    }

    private SpyInfo GetSpyInfo(string spyId)
    {
        if (SpyInfos != null)
        {
            for (int i = 0; i < SpyInfos.Count; i++)
            {
                if (SpyInfos[i].spy_id == spyId)
                {
                    return SpyInfos[i];
                }
            }
        }
        return null;
    }

    public void Clear()
    {
        battleDic.Clear();
        spyInfos = new List<SpyInfo>();
        readSpyIds.Clear();
    }
}
