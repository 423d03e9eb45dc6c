/*
 * Caches the player's alliance state on the client: flag configs, the player's alliance response,
 * help requests and pending invites, plus integer rules parsed from the language parameter table.
 * SetHelp stores help ids per help type and RemoveHelp prunes them. AllianceHelpUp applies a help
 * speed-up to either the building queue or the technology database. Invites arrive through
 * RequestInviteRes, which sorts them by xt. Each change to the invite list then goes through
 * SetPoint, which refreshes the invite badge count and sends message 9012.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AllianceDatabase
{ 
    public Dictionary<int, AllianceFlagConfig> AllianceFlagConfig;
    private Dictionary<int, List<int>> helpDic;         //key帮助类型，value帮助的建筑/科技Id
    public int curFlagId;
    private List<Dragon.AllianceInvite> InviteList;

    const int MaxHelpTimes = 2;//最大帮助次数2
    public AllianceDatabase() 
    {
        AllianceFlagConfig = ConfigManager.Instance.GetConfigs<AllianceFlagConfig>();
        helpDic = new Dictionary<int, List<int>>();
        InviteList = new List<Dragon.AllianceInvite>();
    }


    public int getMaxHelpTimes()
    {
        return MaxHelpTimes;
    }


    bool _IsOpenCall = true;
    public bool isOpenCall { get { return _IsOpenCall; } }
    public void SetIsOpen(bool open)
    {
        _IsOpenCall = open;
    }

    public Dragon.GetAllianceResponse MyAllianceData { get; set; }
    public List<Dragon.AllianceHelpInfo> AllianceHelpInfo { get; set; }
    public Dragon.AllianceHelpInfo CurrentHelpInfo { get; set; }
    public List<Dragon.AllianceInfo> SearchAllianceData { get; set; }

    /// <summary>
    /// Returns 0 when no alliance is loaded and the player's member position when the player is
    /// found in member_info. If the alliance data does not contain the player, it logs and returns
    /// -1.
    /// </summary>
    public int getMyAlliancePosition() 
    {
        if (MyAllianceData != null)
        {
            foreach (var t in MyAllianceData.info.member_info)
            {
                if (t.uid == DatabaseManager.PlayerDatabase.Player.uid) return t.position;
            }
        }
        else 
        {
            return 0; 
        }
        Debug.Log("错误数据，自己的联盟中没有自己的信息");
        return -1;
    }


    #region help
    /// <summary>
    /// An existing type keeps its list object and only the contents are replaced. An empty data
    /// list leaves the type mapped to an empty list.
    /// </summary>
    public void SetHelp(int type, List<Dragon.allianceHelp> data) 
    {
        List<int> list;
        if (!helpDic.TryGetValue(type, out list))
        {
            list = new List<int>();
            helpDic.Add(type, list);
        }
        list.Clear();
        for (int i = 0, imax = data.Count; i < imax; i++)
        {
            list.Add(data[i].buildid);
        }
    }

    public void RemoveHelp(int type ,int id)
    {
        List<int> list;
        if (helpDic.TryGetValue(type, out list))
        {
            for (int i = 0, imax = list.Count; i < imax; i++)
            {
                if (list[i] == id) 
                {
                    // Only the first match is removed. The break also stops the loop from indexing
                    // past the shortened list, since imax was cached.
                    list.RemoveAt(i);
                    break;
                }
            }
        }
    }

    public bool IsHelp(int type, int id)
    {
        List<int> list;
        // True only when the type has been set and the id is absent from its list. An unknown type
        // gives false.
        return helpDic.TryGetValue(type, out list) && list.IndexOf(id) == -1;
    }

    /// <summary>
    /// Type 1 applies to the building queue and type 2 to technology. Any other type is ignored.
    /// </summary>
    public void AllianceHelpUp(Dragon.AlliancehelpUpInfo data)
    {
        if (data.type == 1)       //建筑
        {        
            BuildingDatabase _Database = DatabaseManager.BuildingDatabase;
            Dragon.UpdateBuilding _push = _Database.buildQueue;
            if (_push != null)
            {
                _push.areaID = data.cell_id;
                _push.bid = data.target_id;
                _push.lastTime = data.lastTime;//剩余时间直接取值，因为是加速，所以一定是减少时间,客户端也会刷新吧buildQueue的time赋值为lastTime

                BuildingData _data = _Database.GetBuilding(data.cell_id);
                if (_data != null)//如果有缓存数据，则更新
                {
                    _Database.SetBuildInfo(_data, _push);
                    BuildingConfig _upcfg = _Database.GetBuildingConfig(_data.config.upgradeTo);
                    if (_upcfg != null)
                    {
                        // The timer start is worked out backwards from the cached building's
                        // lastTime and the target level's upgrade time. With lastTime 1000 and
                        // time 300, start is 700 and end is 1000.
                        _Database.buildingTime.startTime = _data.lastTime - _upcfg.time;
                        _Database.buildingTime.endTime = _data.lastTime;
                    }
                }
            }
        }
        else if (data.type == 2)  //科技
        {
            DatabaseManager.TechnologyDatabase.UpdateTechnology(data.target_id, 2, data.lastTime);
        }
    }
    #endregion 
    
    public int getCreateLimitLevel() 
    {
        // Each of these getters reads a named parameter string and parses it with int.Parse, which
        // throws on a non-numeric value.
        string str_limit = LanguageManager.Instance.GetParameter("buildGuildCastleLevel");
        return int.Parse(str_limit);
    }

    public int getCreateConsum() 
    {
        string str_consum = LanguageManager.Instance.GetParameter("buildGuildPrice");
        return int.Parse(str_consum);
    }

    public int getJoinReward() 
    {
        string str_consum = LanguageManager.Instance.GetParameter("joinGuildReward");
        return int.Parse(str_consum);
    }

    public int getFreeCreateLimit() 
    {
        string str_count = LanguageManager.Instance.GetParameter("freeBuildGuildCastleLevel");
        return int.Parse(str_count);
    }


    public int getFlagIdx(int flag) 
    {
        // Maps a flag icon value to its config id by linear search, returning -1 when no config
        // uses that icon.
        foreach (var iter in this.AllianceFlagConfig) 
        {
            if (iter.Value.icon == flag) 
            {
                return iter.Value.id;
            }
        }
        return -1;
    }

    #region 邀请
    public List<Dragon.AllianceInvite> GetInviteList() 
    {
        return InviteList;
    }

    public string GetInviteAlliName()
    {
        int count = InviteList.Count;
        if (InviteList != null && count > 0)
        {
            // After the ascending sort by xt, the last entry is the invite with the highest xt.
            return GameUtils.BytesToString(InviteList[count - 1].aname);
        }
        return string.Empty;
    }

    public void RequestInviteRes(List<Dragon.AllianceInvite> invites) 
    {
        // The caller's list is kept by reference and sorted in place.
        this.InviteList = invites;
        InviteList.Sort(SortByTime);
        SetPoint();
    }

    public void AcceptInviteRes(string aid) 
    {        
        UIManager.Instance.HideView("InfoAlliInviteView");
        Client.Instance.ClientSender.RequestAllianceInfo();
    }

    public void RefuseInviteRes(string aid) 
    {
        // Removes the first invite whose aid matches. An unknown aid leaves the list unchanged but
        // still refreshes the badge.
        for (int i = 0; i < InviteList.Count; i++)
        {
            if (InviteList[i].aid == aid) 
            {
                InviteList.Remove(InviteList[i]);
                break;
            }
        }
        SetPoint();
    }

    private void SetPoint() 
    {
        DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceInvite, InviteList.Count, 0);
        Message.instance.Send(9012);
    }

    private int SortByTime(Dragon.AllianceInvite invite1, Dragon.AllianceInvite invite2) 
    {
        // Orders invites by ascending xt. Equal values return 1, so this comparer never reports
        // two invites as equal.
        if (invite1.xt >= invite2.xt)
        {
            return 1;
        }
        else 
        {
            return -1;
        }
    }
    #endregion


  

}
