/*
 * Stores the player's troops on the client: configs, the config in effect per army type, and idle,
 * training, wounded and cured counts, plus today's cure counts per type. InitData seeds level-1
 * configs and five zero-count idle entries. Later updates only set counts for types already
 * present, so InitData must run before InitArmyData; InitTechnologyData calls it itself. Server
 * responses push cost and battle changes to PlayerDatabase, move soldiers between collections, and
 * drive BuildingDatabase's training and hospital timers and collect flags. Remaining times from
 * the server become absolute end times by adding DatabaseManager.SysTime.
 */
using System;
using System.Collections.Generic;
using Dragon;
using UnityEngine;

public class ArmyDatabase
{
    public Dictionary<int, ArmyConfig> ArmyConfigs;
    /// <summary>
    /// Keyed by type, this holds the config in effect for each type. GetArmyCfgByType and
    /// GetArmyName read from it.
    /// </summary>
    public Dictionary<eArmyType, ArmyConfig> CurrentArmyCfg;
    public Dictionary<eArmyType, ArmyData> IdleArmys;
    /// <summary>
    /// Single training slot. ArmyType None marks it as empty.
    /// </summary>
    public ArmyData trainingArmy;
    public Dictionary<eArmyType, ArmyData> HurtArmys;
    /// <summary>
    /// Per-type counts from the status autocures list. A nonzero total turns on the hospital
    /// collect bubble.
    /// </summary>
    public Dictionary<eArmyType, int> HaveCuredArmyDict;
    public ArmyData CuringSoldier;
    public Dictionary<eArmyType, int> TodayCurringNumDic;  //每天治疗的士兵的具体数量
    public int ownSoldierCount { get; set; }

    public bool IsTraining { get; private set; }

    public ArmyDatabase()
    {
        ArmyConfigs = ConfigManager.Instance.GetConfigs<ArmyConfig>();
        trainingArmy = new ArmyData();
        CurrentArmyCfg = new Dictionary<eArmyType, ArmyConfig>();
        IdleArmys = new Dictionary<eArmyType, ArmyData>();
        HurtArmys = new Dictionary<eArmyType, ArmyData>();
        HaveCuredArmyDict = new Dictionary<eArmyType, int>();
        TodayCurringNumDic = new Dictionary<eArmyType, int>();
    }
    /// <summary>
    /// 选择玩家后，默认增加部队数据
    /// </summary>
    public void InitData()
    {
        InitTechnology();
        InitIdleArmys();
    }

    /// <summary>
    /// 当前正在研究的兵种，先默认一等级的兵种
    /// </summary>
    private void InitTechnology()
    {
        // The guard makes this a no-op until Clear empties the map. Each armyType may have only
        // one level-1 config, because Dictionary.Add throws on a duplicate key.
        if (CurrentArmyCfg.Count > 0)
            return;
        foreach (var item in ArmyConfigs)
        {
            if (item.Value.level == 1)
                CurrentArmyCfg.Add((eArmyType)item.Value.armyType, item.Value);
        }
    }

    /// <summary>
    /// 选择玩家后，默认增加部队数据
    /// </summary>
    private void InitIdleArmys()
    {
        // Same guard as InitTechnology: entries for the five types are created once with zero
        // soldiers, and later updates only change their Number.
        if (IdleArmys.Count > 0)
            return;
        ArmyData tdata = new ArmyData();
        tdata.RestData(eArmyType.FaerieDragon, 0, eArmyState.Idle);
        IdleArmys.Add(tdata.ArmyType, tdata);
        tdata = new ArmyData();
        tdata.RestData(eArmyType.Knight, 0, eArmyState.Idle);
        IdleArmys.Add(tdata.ArmyType, tdata);
        tdata = new ArmyData();
        tdata.RestData(eArmyType.Magician, 0, eArmyState.Idle);
        IdleArmys.Add(tdata.ArmyType, tdata);
        tdata = new ArmyData();
        tdata.RestData(eArmyType.SiegeBeast, 0, eArmyState.Idle);
        IdleArmys.Add(tdata.ArmyType, tdata);
        tdata = new ArmyData();
        tdata.RestData(eArmyType.Warrior, 0, eArmyState.Idle);
        IdleArmys.Add(tdata.ArmyType, tdata);
    }

    /// <summary>
    /// 通过兵种等级(非真实ID)获得配置
    /// </summary>
    /// <param name="armyType"></param>
    /// <returns></returns>
    public ArmyConfig GetArmyCfgByType(eArmyType armyType)
    {
        // Null for a type with no current config.
        ArmyConfig cfg;
        CurrentArmyCfg.TryGetValue(armyType, out cfg);
        return cfg;
    }

    /// <summary>
    /// 通过ID（真实ID）获取兵种配置
    /// </summary>
    /// <param name="armyID"></param>
    /// <returns></returns>
    public ArmyConfig GetArmyCfg(int armyID)
    {
        ArmyConfig cfg;
        ArmyConfigs.TryGetValue(armyID, out cfg);
        return cfg;
    }

    /// <summary>
    /// Dereferences the config, so the type must have an entry in CurrentArmyCfg.
    /// </summary>
    public string GetArmyName(eArmyType armyType)
    {
        var cfg = GetArmyCfgByType(armyType);
        return LanguageManager.Instance.GetLanguage(cfg.name.ToString());
    }

    //加速后还需的钻石数
    public int SpeedUpCostDiamond()
    {
        // Passes the total training time and the seconds still remaining (end minus current system
        // time) to the diamond formula. With no training in progress the cost is 0.
        if (trainingArmy.ArmyType != eArmyType.None)
        {
            return MathUtil.QuickTimeToDiamond(trainingArmy.trainAllTime, trainingArmy.trainEndTime - DatabaseManager.SysTime);
        }
        else
            return 0;
    }

    /// <summary>
    /// 排序后的闲置士兵列表
    /// </summary>
    /// <returns></returns>
    public List<ArmyData> GetIdleArmys()
    {
        // Copies the values, so sorting leaves the dictionary untouched and callers get a fresh
        // list.
        var ret = new List<ArmyData>(IdleArmys.Values);
        ret.Sort(ArmyData.SortByType);
        return ret;
    }

    /// <summary>
    /// Subtracts each sent stack from the idle count, clamping at 0 with an error log. Types
    /// without an idle entry are ignored.
    /// </summary>
    public void GotoBattle(List<BattleSoldier> battleArmys)
    {
        for (int i = 0, count = battleArmys.Count; i < count; i++)
        {
            eArmyType type = (eArmyType)battleArmys[i].armyType;
            if (IdleArmys.ContainsKey(type))
            {
                IdleArmys[type].Number -= battleArmys[i].armyNum;
                if (IdleArmys[type].Number < 0)
                {
                    Debug.LogErrorFormat("士兵{0}的数量小于零？", IdleArmys[type]);
                    IdleArmys[type].Number = 0;
                }
            }
        }
    }

    public void GobackBattle(List<Soldier> armys)
    {
        for (int i = 0, count = armys.Count; i < count; i++)
        {
            eArmyType type = (eArmyType)armys[i].soldier_id;
            if (IdleArmys.ContainsKey(type))
            {
                // Unlike GotoBattle, this overwrites the idle count with the returned value
                // instead of adding to it.
                IdleArmys[type].Number = armys[i].soldier_num;
            }
        }
    }

    /// <summary>
    /// 雷鸣战术屯兵上限
    /// </summary>
    /// <returns></returns>
    public int MaxArmyNum()
    {
        // Adds parameter[0] of the DragonCamp building from GetSuperLevelBuilding to the base cap,
        // so base 100 and parameter 50 give 150. Without that building, only the base is returned.
        int value = int.Parse(LanguageManager.Instance.GetParameter("NumberTroopDispatchFirst"));
        BuildingData building = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.DragonCamp);
        if (building != null)
        {
            value = value + (int)building.config.parameter[0];
        }
        return value;
    }

    public Texture2D GetArmyRes(ArmyConfig cfg)
    {
        // Resolves the art path from the config's res id and loads the texture through
        // ResourceManager under ArmyTex.
        string imagePath = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.res).pathWithName;
        Texture2D image = (Texture2D)ResourceManager.instance.GetABResource("ArmyTex", imagePath);
        return image;
    }

    public void InitTechnologyData(List<TechInfo> techInfos)
    {
        // Makes sure the level-1 defaults exist before any of them are replaced.
        InitData();
        ArmyConfig acf = null;
        // The ArmyConfigs indexer throws KeyNotFoundException for an unknown armyID. A config
        // replaces the default only when its type is already present, and it is stored under the
        // config's own armyType.
        for (int i = 0; i < techInfos.Count; i++)
        {
            // 更新兵种外观资源
            acf = DatabaseManager.ArmyDatabase.ArmyConfigs[techInfos[i].armyID];
            if (CurrentArmyCfg.ContainsKey((eArmyType)techInfos[i].armyType))
            {
                CurrentArmyCfg[(eArmyType)acf.armyType] = acf;
            }
        }
    }

    public void InitArmyData(List<Soldier> soldiers, TrainStatus trainStatus)
    {
        for (int i = 0; i < soldiers.Count; i++)
        {
            if (IdleArmys.ContainsKey((eArmyType)soldiers[i].soldier_id))
                IdleArmys[(eArmyType)soldiers[i].soldier_id].Number = soldiers[i].soldier_num;
        }
        // ownSoldierCount comes straight from the server total, not from summing the soldiers
        // list.
        ownSoldierCount = trainStatus.current;
        //如果有正在训练的兵
        if (trainStatus.num > 0)
        {
            trainingArmy.RestData((eArmyType)trainStatus.soldier_type, trainStatus.num, eArmyState.Training);
            // Remaining seconds become an absolute end time: SysTime 5000 plus last 120 gives
            // 5120. A training with no time left skips the timer and shows the collect bubble at
            // once.
            trainingArmy.trainEndTime = trainStatus.last + DatabaseManager.SysTime;
            trainingArmy.trainAllTime = trainStatus.all;
            if (trainStatus.last > 0)
                StartCountDownTrain(trainingArmy.trainEndTime);
            else
                ShowTrainPao();
        }
    }

    /// <summary>
    /// 开始计时训练时间并显示训练任务
    /// </summary>
    private void StartCountDownTrain(int endTime)
    {
        // The start time is the end minus the full training time, so a resumed timer keeps its
        // original span: end 5120 and trainAllTime 600 give start 4520. The callback clears the
        // timer and IsTraining.
        BuildTimeData td = new BuildTimeData();
        td.icon = trainingArmy.Icon;
        td.startTime = endTime - trainingArmy.trainAllTime;
        td.endTime = endTime;
        td.callBack = delegate ()
        {
            DatabaseManager.BuildingDatabase.trainingTime = null;
            IsTraining = false;
        };
        IsTraining = true;
        DatabaseManager.BuildingDatabase.trainingTime = td;
    }

    /// <summary>
    /// 显示金字塔，直到请求领取士兵为止
    /// </summary>
    private void ShowTrainPao()
    {
        // Replaces any countdown with the collect bubble, whose callback requests the finished
        // soldiers from the server.
        DatabaseManager.BuildingDatabase.trainingTime = null;
        IsTraining = false;
        DatabaseManager.BuildingDatabase.isTrainingPao = true;
        DatabaseManager.BuildingDatabase.trainingCallBack = delegate ()
        {
            Client.Instance.ClientSender.RequestReceiveSoldier();
        };
    }

    public void TrainingRes(TrainingRes body)
    {
        //处理亮的士兵数量
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);
        DatabaseManager.PlayerDatabase.SetResourceData(body.cost);
        // train_type 2 starts a timed training and 1 adds soldiers at once. Other values only
        // apply the battle and cost updates.
        eArmyType newArmyType = (eArmyType)body.soldier_type;
        //训练后剩餘时间
        //如果时 1则为成功训练
        if (body.train_type == 2)
        {
            if (body.last_time > 0)
            {
                trainingArmy.RestData(newArmyType, body.train_num, eArmyState.Training);
                trainingArmy.trainEndTime = body.last_time + DatabaseManager.SysTime;
                // A fresh training has its whole duration left, so last_time serves as both the
                // remaining and the total time.
                trainingArmy.trainAllTime = body.last_time;
                StartCountDownTrain(trainingArmy.trainEndTime);
            }
        }
        else if (body.train_type == 1)
        {
            if (IdleArmys.ContainsKey(newArmyType))
            {
                IdleArmys[newArmyType].Number += body.train_num;
                ownSoldierCount += body.train_num;
                UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("AddArmy"), body.train_num, GetArmyName(newArmyType)));
            }
        }
    }

    public void CancelTrainingRes(CancelTrainingRes body)
    {
        //处理亮的士兵数量
        DatabaseManager.PlayerDatabase.SetResourceData(body.add, true);
        DatabaseManager.BuildingDatabase.trainingTime = null;
        IsTraining = false;
    }

    public void AccTrainingRes(AccTrainingRes body)
    {
        //处理亮的士兵数量
        DatabaseManager.PlayerDatabase.SetResourceData(body.cost);
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);
        // A speed-up keeps trainAllTime, so only the end moves: total 600, last 100 and SysTime
        // 1000 give end 1100 and start 500. Zero remaining switches to the collect bubble.
        trainingArmy.trainEndTime = body.last_time + DatabaseManager.SysTime;
        if (body.last_time > 0)
            StartCountDownTrain(trainingArmy.trainEndTime);
        else
            ShowTrainPao();
    }

    public void RecvSoldierRes(RecvSoldierRes body)
    {
        //处理亮的士兵数量
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);
        eArmyType type = (eArmyType)body.soldier.soldier_id;
        // The alert reads trainingArmy's count and name before its type is reset to None below.
        UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("AddArmy"),
            trainingArmy.Number, trainingArmy.Name));
        trainingArmy.ArmyType = eArmyType.None;
        if (IdleArmys.ContainsKey(type))
            IdleArmys[type].Number += body.soldier.soldier_num;
        // Counted even when the type has no idle entry.
        ownSoldierCount += body.soldier.soldier_num;
        DatabaseManager.BuildingDatabase.isTrainingPao = false;
    }

    /// <summary>
    /// 训练的PUSH比训完时返回更快完成
    /// </summary>
    public void CompleteTrainPush()
    {
        // Ends the countdown state without touching trainingArmy, which RecvSoldierRes later
        // empties.
        ShowTrainPao();
    }


    #region 医院接口

    /// <summary>
    /// 自代治疗单位开始计时并显示训练任务
    /// </summary>
    private BuildTimeData hospitalTime;
    /// <summary>
    /// Reuses one BuildTimeData across calls, setting isChange each time. An end time not after
    /// SysTime clears the hospital timer instead. The span is the unit's trainTime, so end 8000 and
    /// trainTime 60 give start 7940.
    /// </summary>
    private void StartCountDownCure(int endTime)
    {
        if (endTime > DatabaseManager.SysTime)
        {
            if (hospitalTime == null)
                hospitalTime = new BuildTimeData();
            hospitalTime.isChange = true;
            hospitalTime.icon = CuringSoldier.Icon;
            hospitalTime.startTime = endTime - CuringSoldier.config.trainTime;
            hospitalTime.endTime = endTime;
            hospitalTime.callBack = delegate ()
            {
                DatabaseManager.BuildingDatabase.hospitalTime = null;
            };
            DatabaseManager.BuildingDatabase.hospitalTime = hospitalTime;
        }
        else
        {
            DatabaseManager.BuildingDatabase.hospitalTime = null;
        }
    }

    /// <summary>
    /// 通过医院状态重置数据
    /// </summary>
    /// <param name="body"></param>
    public void ResetHospitalData(HospitalStatus body)
    {
        // The wounded list is rebuilt from the status on every call, replacing any local edits. A
        // duplicate soldier id would make Add throw.
        HurtArmys.Clear();
        for (int i = 0; i < body.soldiers.Count; i++)
        {
            ArmyData tData = new ArmyData();
            tData.RestData((eArmyType)body.soldiers[i].soldier_id, body.soldiers[i].soldier_num, eArmyState.Idle);
            HurtArmys.Add((eArmyType)body.soldiers[i].soldier_id, tData);
        }
        // A positive autocure soldier_id means one unit is being auto-cured. Its remaining time
        // becomes an absolute end time for the hospital timer.
        if (body.autocure.soldier_id > 0)
        {
            if (CuringSoldier == null)
                CuringSoldier = new ArmyData();
            CuringSoldier.RestData((eArmyType)body.autocure.soldier_id, 1, eArmyState.Cure);
            CuringSoldier.Last_Times = body.autocure.last_time + DatabaseManager.SysTime;
            StartCountDownCure(CuringSoldier.Last_Times);
        }
        else
        {
            DatabaseManager.BuildingDatabase.hospitalTime = null;
        }
        if (body.ctimes != null)
        {
            // Entries are upserted, not cleared, so a type missing from ctimes keeps its earlier
            // count until Clear.
            for (int i = 0; i < body.ctimes.Count; i++)
            {
                if (!TodayCurringNumDic.ContainsKey((eArmyType)body.ctimes[i].soldier_id))
                {
                    TodayCurringNumDic.Add(((eArmyType)body.ctimes[i].soldier_id), body.ctimes[i].times);
                }
                else
                {
                    TodayCurringNumDic[(eArmyType)body.ctimes[i].soldier_id] = body.ctimes[i].times;
                }
            }
        }
        HaveCuredArmyDict.Clear();
        for (int i = 0; i < body.autocures.Count; i++)
        {
            HaveCuredArmyDict.Add((eArmyType)body.autocures[i].soldier_id, body.autocures[i].soldier_num);
        }

        // Any waiting cured soldier (a sum of at least 1) shows the hospital collect bubble, whose
        // callback asks the server for them.
        int t = 0;
        foreach (var item in HaveCuredArmyDict)
        {
            t += item.Value;
        }
        if (t >= 1)
        {
            DatabaseManager.BuildingDatabase.isHospitalPao = true;
            DatabaseManager.BuildingDatabase.hospitalCallBack = delegate ()
            {
                Client.Instance.ClientSender.GetAutoCureCompleteSolider();
            };
        }
        else
        {
            DatabaseManager.BuildingDatabase.isHospitalPao = false;
        }
        // The UI is notified after every status reset.
        UIManager.Instance.SendNotification("allCureComRef");
    }

    /// <summary>
    /// 自代治疗成功返回
    /// </summary>
    /// <param name="body"></param>
    public void AutoCureSuccBack(AutoCurePush body)
    {
        ResetHospitalData(body.status);
    }

    /// <summary>
    /// 对一个单位治疗成功返回
    /// </summary>
    /// <param name="body"></param>
    public void CureSlodersSucc(CureSoldierRes body)
    {
        //处理亮的士兵数量
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);
        if (body.cost != null)
        {
            DatabaseManager.PlayerDatabase.SetResourceData(body.cost);
        }
        eArmyType soldierType = (eArmyType)body.soldier.soldier_id;
        int soldierNum = body.soldier.soldier_num;
        // The type is removed once its count reaches zero or below. The ResetHospitalData call at
        // the end then rebuilds HurtArmys from the server status anyway.
        if (HurtArmys.ContainsKey(soldierType))
        {
            HurtArmys[soldierType].Number -= soldierNum;
            if (HurtArmys[soldierType].Number <= 0)
                HurtArmys.Remove(soldierType);
        }
        if (IdleArmys.ContainsKey(soldierType))
        {
            IdleArmys[soldierType].Number += soldierNum;
        }
        UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("CureArmyTip"), GetArmyName(soldierType), soldierNum));

        ResetHospitalData(body.status);
    }

    /// <summary>
    /// 对所有兵种士兵治疗成功
    /// </summary>
    public void CureAllSoldiersSuccBack(CureAllSoldierRes body)
    {
        //处理亮的士兵数量
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);
        if (body.cost != null)
        {
            DatabaseManager.PlayerDatabase.SetResourceData(body.cost);
        }
        // Every wounded soldier has been cured, so the local list is emptied before the idle
        // counts grow.
        HurtArmys.Clear();
        for (int i = 0; i < body.soldiers.Count; i++)
        {
            if (IdleArmys.ContainsKey((eArmyType)body.soldiers[i].soldier_id))
            {
                IdleArmys[(eArmyType)body.soldiers[i].soldier_id].Number += body.soldiers[i].soldier_num;
            }
        }
        UIManager.AlertView(LanguageManager.Instance.GetLanguage("CureAllArmyTip"));

        ResetHospitalData(body.status);
    }

    /// <summary>
    /// 领取已治疗完成的士兵数量成功
    /// </summary>
    /// <param name="body"></param>
    public void GetHaveCureSoldiersSuccBack(DrawCureSoldierRes body)
    {
        //处理亮的士兵数量
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);
        HaveCuredArmyDict.Clear();
        int num = 0;
        for (int i = 0; i < body.soldiers.Count; i++)
        {
            if (IdleArmys.ContainsKey((eArmyType)body.soldiers[i].soldier_id))
            {
                IdleArmys[(eArmyType)body.soldiers[i].soldier_id].Number += body.soldiers[i].soldier_num;
            }
            // The alert total counts all collected soldiers, including types without an idle
            // entry.
            num += body.soldiers[i].soldier_num;
        }
        UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("ReceiveCureArmy"), num));

        ResetHospitalData(body.status);
    }

    /// <summary>
    /// 治疗伤兵消耗的资源
    /// </summary>
    /// <returns></returns>
    public int CureArmyCost(ArmyData data, int num)
    {
        // Cost is this trainCost["1"][2] value times the number of soldiers times n/10. n starts
        // at 5, rises by today's cure count for the type and is capped at 30, so the rate runs
        // from half to three times the value. For example, value 20, 3 soldiers and 2 cures today
        // give n 7 and 20*3*7/10 = 42, with integer division dropping any remainder.
        int resourceNum = data.config.trainCost["1"][2];
        int n = 5;
        if (TodayCurringNumDic.ContainsKey(data.ArmyType))
        {
            n = n + TodayCurringNumDic[data.ArmyType];
        }
        n = Mathf.Min(n, 30);
        return resourceNum * num * n / 10;
    }
    #endregion

    public void Clear()
    {
        // Resets per-player state so the guarded InitData seeds defaults again. ArmyConfigs is
        // kept.
        IsTraining = false;
        CurrentArmyCfg.Clear();
        IdleArmys.Clear();
        CuringSoldier = null;
        HurtArmys.Clear();
        HaveCuredArmyDict.Clear();
        TodayCurringNumDic.Clear();
    }

}
