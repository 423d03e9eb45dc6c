/*
 * Holds the player's main, daily, daily-reward and achievement task state, built from server task
 * lists and keyed by task id. Server replies reach TaskListRes, TaskStatus, TaskDrawRes and
 * InitDailyRewardTask. These pass the lists to the Reset methods, which add a TaskData only when a
 * config with that id exists and otherwise update the stored entry in place, then post
 * "Update_Task" to the UI. After each batch, SetTaskTrackPoint recounts the red-point totals into
 * the track point database. The skip methods turn a task's configured condition or skip kind into
 * navigation messages, and skipTask holds one task to replay later through CheckUpSkip.
 */
using UnityEngine;
using Dragon;
using System;
using System.Collections;
using System.Collections.Generic;

public class TaskDataBase
{
    /// <summary>
    /// Keyed by server task id; an entry is only added when MainTaskCfgs holds the same id.
    /// </summary>
    private Dictionary<int, TaskData> mainTasks;
    private Dictionary<int, TaskData> dailyTasks;
    /// <summary>
    /// Daily reward tiers in the order the server first sent them; each entry's ID doubles as the
    /// score threshold that completes it (see ResetRewordTask).
    /// </summary>
    public List<DailyRewordTask> dailRewordTasks;
    private Dictionary<int, TaskData> achievementTasks;
    /// <summary>
    /// Task waiting to be navigated to; CheckUpSkip consumes it and sets it back to null.
    /// </summary>
    public TaskData skipTask = null;
    /// <summary>
    /// Last daily score applied; ResetRewordTask only re-evaluates the tiers when an incoming score
    /// differs from it.
    /// </summary>
    public int currentScore { get; set; }

    public Dictionary<int, TaskConfig> MainTaskCfgs { get; private set; }
    public Dictionary<int, DailyConfig> DailyCfgs { get; private set; }
    public Dictionary<int, AchievementConfig> AchievementCfgs { get; private set; }

    public int MaxScore = 120;
    public TaskDataBase()
    {
        mainTasks = new Dictionary<int, TaskData>();
        dailyTasks = new Dictionary<int, TaskData>();
        dailRewordTasks = new List<DailyRewordTask>();
        achievementTasks = new Dictionary<int, TaskData>();

        // Config tables are fetched once here, so ConfigManager must already be loaded; every
        // Reset method drops server tasks whose id is missing from the matching table.
        MainTaskCfgs = ConfigManager.Instance.GetConfigs<TaskConfig>();
        DailyCfgs = ConfigManager.Instance.GetConfigs<DailyConfig>();
        AchievementCfgs = ConfigManager.Instance.GetConfigs<AchievementConfig>();
    }

    public List<TaskData> GetTaskList(eTaskType taskType)
    {

        List<TaskData> result = null;
        // Main tasks sort by id, daily tasks by status then id, and achievements go through
        // per-group selection; any other task type falls through and returns null.
        switch (taskType)
        {
            case eTaskType.Main:
                // A new list is built on every call, so callers can reorder it without touching
                // the dictionary.
                result = new List<TaskData>(mainTasks.Values);
                result.Sort(TaskData.SortByID);
                break;
            case eTaskType.Daily:
                result = new List<TaskData>(dailyTasks.Values);
                result.Sort(TaskData.SortByStatusAndID);
                break;
            case eTaskType.Achievement:
                result = GetAchievementList();
                break;
        }
        return result;
    }

    /// <summary>
    /// 获取第一个非Claim的任务(已完成或未完成)
    /// </summary>
    public TaskData GetCurrentTask()
    {
        // Claimed tasks are skipped, so the result is the lowest-id main task that is still
        // Incomplete or Complete; if every task is Claimed, the last, highest-id task is returned
        // after logging an error.
        List<TaskData> list = GetTaskList(eTaskType.Main);
        for (int i = 0, length = list.Count; i < length; i++)
        {
            if (list[i].Status != eTaskStatus.Claimed)
            {
                return list[i];
            }
        }

        Debug.LogError("任务全部领取？");
        return list[list.Count - 1];
    }

    /// <summary>
    /// 获取一个提示任务,状态为未完成的第一个任务
    /// </summary>
    public TaskData GetTipMainTask()
    {
        // Unlike GetCurrentTask, this also skips Complete-but-unclaimed tasks, so it finds the
        // lowest-id task the player still has to work on; when none is Incomplete it falls back to
        // the highest-id task.
        List<TaskData> list = GetTaskList(eTaskType.Main);
        for (int i = 0, length = list.Count; i < length; i++)
        {
            if (list[i].Status == eTaskStatus.Incomplete)
            {
                return list[i];
            }
        }

        Debug.LogError("任务全部完成？");
        return list[list.Count - 1];
    }
    /// <summary>
    /// 获取成就任务列表
    /// </summary>
    public List<TaskData> GetAchievementList()
    {
        // Builds one entry per achievement group, walking group numbers 1, 2, 3 and so on. From
        // each group it takes up to three tasks in id order and shows the first one that is not
        // Claimed, or the last one taken if all of them are Claimed. Example: group 1 holds 101
        // Claimed, 102 Complete and 103 Incomplete, so 102 is shown; with all three Claimed, 103
        // is shown.
        List<TaskData> result = new List<TaskData>();
        List<TaskData> tempList = new List<TaskData>(achievementTasks.Values);
        tempList.Sort(TaskData.SortByID);
        int index = 1;//group们
        Queue<TaskData> tempGroupTask = new Queue<TaskData>();//组内task小中大
        // Caps the walk at 100 groups, but it ends earlier at the first group number with no
        // tasks, so a gap in group numbering hides every later group.
        for (int j = 0; j < 100; j++)
        {
            TaskData show = null;
            for (int k = 0; k < tempList.Count; k++)
            {
                if (tempList[k].achievementCfg.group == index)
                {
                    tempGroupTask.Enqueue(tempList[k]);
                    // tempList is sorted by id, so only the three lowest-id tasks of the group are
                    // considered.
                    if (tempGroupTask.Count >= 3)
                    {
                        break;
                    }
                }
            }
            if (tempGroupTask.Count <= 0)
            {
                break;
            }
            while (tempGroupTask.Count > 0)
            {
                show = tempGroupTask.Dequeue();
                // The Count == 0 test picks the last dequeued task when every earlier one is
                // Claimed, so a fully claimed group still shows one entry.
                if ((show.Status != eTaskStatus.Claimed) || tempGroupTask.Count == 0)
                {
                    result.Add(show);
                    break;
                }
            }
            // The break above can leave tasks in the queue; without this clear they would be
            // counted in the next group.
            tempGroupTask.Clear();
            index++;
        }
        return result;
    }

    /// <summary>
    /// Finds the task a group should show after a claim: the first non-Claimed task of the group,
    /// or the third group member reached if the first two are Claimed. It walks achievementTasks in
    /// dictionary enumeration order, not by sorted id. It returns null when the group has no tasks,
    /// or has only one or two and all are Claimed.
    /// </summary>
    public TaskData ClaimeAchievement(int group)
    {
        int index = 0;
        TaskData result = null;
        foreach (var item in achievementTasks.Values)
        {
            if (item.achievementCfg.group == group)
            {
                index++;
                if (item.Status != eTaskStatus.Claimed || index >= 3)
                {
                    result = item;
                    break;
                }
            }
        }
        return result;
    }
    /// <summary>
    /// Recomputes the red points. MainTask is 1 when the current main task is Complete, plus one
    /// for each Complete daily reward tier, and AchievementTask counts the Complete entries in the
    /// shown achievement list. Example: the current main task is Complete and two tiers are
    /// Complete, giving MainTask 3.
    /// </summary>
    private void SetTaskTrackPoint()
    {
        int num = 0;
        // 主线任务
        TaskData mainTask = GetCurrentTask();
        // Complete means finished but not yet claimed, which is what the red point counts;
        // Incomplete and Claimed add nothing.
        num = mainTask.Status != eTaskStatus.Complete ? 0 : 1;
        // 每日任务
        for (int i = 0, length = dailRewordTasks.Count; i < length; i++)
        {
            if (dailRewordTasks[i].Status == eTaskStatus.Complete)
            {
                num++;
            }
        }
        // With the default state 0 the stored count is overwritten, not added to, so repeated
        // recounts do not accumulate.
        DatabaseManager.TrackPointDatabase.SetPoint(ePointType.MainTask, num);
        // 成就任务
        num = 0;
        List<TaskData> achiList = GetAchievementList();
        for (int i = 0, length = achiList.Count; i < length; i++)
        {
            if (achiList[i].Status == eTaskStatus.Complete)
            {
                num++;
            }
        }
        DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AchievementTask, num);
    }

    /// <summary>
    /// Merges a server list into dailyTasks. A known id is updated in place, an unknown id is added
    /// only when DailyCfgs has it, and any other id is ignored. Tasks missing from the list keep
    /// their previous state.
    /// </summary>
    public void ResetDailyTask(List<Task> tasks)
    {
        TaskData taskData = null;
        for (int i = 0; i < tasks.Count; i++)
        {
            if (!dailyTasks.ContainsKey(tasks[i].tid))
            {
                if (DailyCfgs.ContainsKey(tasks[i].tid))
                {
                    taskData = new TaskData();
                    taskData.ResetTask(eTaskType.Daily, tasks[i].tid, (eTaskStatus)tasks[i].status, tasks[i].current, tasks[i].limit, tasks[i].open);
                    dailyTasks.Add(taskData.ID, taskData);
                }
                // A new entry already got its data from ResetTask, and an unconfigured id must not
                // reach the indexer below, so both cases skip the in-place update.
                continue;
            }
            dailyTasks[tasks[i].tid].ResetTask(eTaskType.Daily, tasks[i].tid, (eTaskStatus)tasks[i].status, tasks[i].current, tasks[i].limit, tasks[i].open);
        }
        UIManager.Instance.SendNotification("Update_Task", eTaskType.Daily);

    }

    /// <summary>
    /// Same merge as ResetDailyTask, but for main tasks and checked against MainTaskCfgs; it also
    /// posts "Refresh_Task_Tip" because the task picked by GetTipMainTask may have changed.
    /// </summary>
    public void ResetMainTask(List<Dragon.Task> tasks)
    {
        TaskData taskData = null;
        for (int i = 0; i < tasks.Count; i++)
        {
            if (!mainTasks.ContainsKey(tasks[i].tid))
            {
                if (MainTaskCfgs.ContainsKey(tasks[i].tid))
                {
                    taskData = new TaskData();
                    taskData.ResetTask(eTaskType.Main, tasks[i].tid, (eTaskStatus)tasks[i].status, tasks[i].current, tasks[i].limit, tasks[i].open);
                    mainTasks.Add(taskData.ID, taskData);
                }
                continue;
            }
            mainTasks[tasks[i].tid].ResetTask(eTaskType.Main, tasks[i].tid, (eTaskStatus)tasks[i].status, tasks[i].current, tasks[i].limit, tasks[i].open);
        }
        UIManager.Instance.SendNotification("Update_Task", eTaskType.Main);
        UIManager.Instance.SendNotification("Refresh_Task_Tip");
    }

    /// <summary>
    /// Same merge as ResetDailyTask, but for achievements and checked against AchievementCfgs.
    /// </summary>
    public void ResetAchievementTask(List<Dragon.Task> tasks)
    {
        TaskData taskData = null;
        for (int i = 0; i < tasks.Count; i++)
        {
            if (!achievementTasks.ContainsKey(tasks[i].tid))
            {
                if (AchievementCfgs.ContainsKey(tasks[i].tid))
                {
                    taskData = new TaskData();
                    taskData.ResetTask(eTaskType.Achievement, tasks[i].tid, (eTaskStatus)tasks[i].status, tasks[i].current, tasks[i].limit, tasks[i].open);
                    achievementTasks.Add(taskData.ID, taskData);
                }
                continue;
            }
            achievementTasks[tasks[i].tid].ResetTask(eTaskType.Achievement, tasks[i].tid, (eTaskStatus)tasks[i].status, tasks[i].current, tasks[i].limit, tasks[i].open);
        }
        UIManager.Instance.SendNotification("Update_Task", eTaskType.Achievement);
    }


    /// <summary>
    /// The first call creates one DailyRewordTask per server entry. Later calls reset the existing
    /// entries by position i, so entry i only matches server item i while the server keeps the same
    /// order. Red points are recounted afterwards.
    /// </summary>
    public void InitDailyRewardTask(List<TaskScore> tasks)
    {
        DailyRewordTask rewordTask = null;
        if (dailRewordTasks.Count > 0)
        {
            for (int i = 0; i < tasks.Count; i++)
            {
                dailRewordTasks[i].ResetTask(eTaskType.DailyReword, tasks[i].tid, (eTaskStatus)tasks[i].status);
            }
        }
        else
        {
            for (int i = 0; i < tasks.Count; i++)
            {
                rewordTask = new DailyRewordTask();
                rewordTask.ResetTask(eTaskType.DailyReword, tasks[i].tid, (eTaskStatus)tasks[i].status);
                dailRewordTasks.Add(rewordTask);
            }
        }
        SetTaskTrackPoint();
    }


    /// <summary>
    /// Marks each Incomplete tier whose ID is at or below the new score as Complete; tiers never
    /// return to Incomplete here. Example: tiers 30, 60 and 90 with a score of 65 make 30 and 60
    /// Complete and leave 90 alone. The UI is notified even when the score is unchanged.
    /// </summary>
    private void ResetRewordTask(int score)
    {
        if (currentScore != score)
        {
            currentScore = score;
            for (int i = 0, length = dailRewordTasks.Count; i < length; i++)
            {
                if (currentScore >= dailRewordTasks[i].ID && dailRewordTasks[i].Status == eTaskStatus.Incomplete)
                {
                    dailRewordTasks[i].Status = eTaskStatus.Complete;
                }
            }
        }
        UIManager.Instance.SendNotification("Update_Task", eTaskType.DailyReword);
    }
    /// <summary>
    /// Full sync: it replaces all three task lists and the score, then recounts the red points once
    /// the Reset calls have finished.
    /// </summary>
    public void TaskListRes(Dragon.TaskListRes body)
    {
        ResetMainTask(body.main_task);
        ResetDailyTask(body.daily);
        ResetAchievementTask(body.achievement);
        ResetRewordTask(body.task_score);
        SetTaskTrackPoint();
    }

    /// <summary>
    /// Handles a claim reply. Type 1 is a main task, type 2 a daily reward tier and type 3 an
    /// achievement. Each type marks the task Claimed, and then the code adds the reward to player
    /// resources, shows an alert and recounts red points.
    /// </summary>
    public void TaskDrawRes(Dragon.TaskDrawRes body)
    {
        string res = string.Empty;
        switch (body.type)
        {
            case 1://mainTask
                if (mainTasks.ContainsKey(body.tid))
                {
                    mainTasks[body.tid].Status = eTaskStatus.Claimed;
                }
                UIManager.Instance.SendNotification("Update_Task", eTaskType.Main);
                // Only the first finance entry of the reward is named in the alert text.
                string itemName = LanguageManager.Instance.GetPropertyName(body.add.finance[0].type);
                string itemValue = body.add.finance[0].value.ToString();
                res = string.Format((string)LanguageManager.Instance.GetLanguage("ClaimedMainTask"), itemName, itemValue);
                break;
            case 2://dailyReword
                for (int i = 0; i < dailRewordTasks.Count; i++)
                {
                    if (dailRewordTasks[i].ID == body.tid)
                    {
                        dailRewordTasks[i].Status = eTaskStatus.Claimed;
                        break;
                    }
                }
                UIManager.Instance.HideView<DailyTaskAwardView>("DailyTaskAwardView");
                UIManager.Instance.SendNotification("Update_Task", eTaskType.DailyReword);
                res = LanguageManager.Instance.GetLanguage("ClaimedDailyTask");
                break;
            case 3://achievement
                if (achievementTasks.ContainsKey(body.tid))
                {
                    achievementTasks[body.tid].Status = eTaskStatus.Claimed;
                    // After the claim, the group's next visible task is looked up and broadcast
                    // with CLAIM_TASK; it can be null (see ClaimeAchievement).
                    TaskData claimedTask = ClaimeAchievement(achievementTasks[body.tid].achievementCfg.group);
                    Message.instance.Send((int)Msg.CLAIM_TASK, claimedTask);
                }
                itemName = LanguageManager.Instance.GetPropertyName(body.add.finance[0].type);
                itemValue = body.add.finance[0].value.ToString();
                // Achievements reuse the "ClaimedMainTask" text, so both alerts share one format.
                res = string.Format((string)LanguageManager.Instance.GetLanguage("ClaimedMainTask"), itemName, itemValue);
                break;
        }
        // Resources are added for every claim type, after the task state has changed.
        DatabaseManager.PlayerDatabase.SetResourceData(body.add, true);
        UIManager.AlertView(res);
        SetTaskTrackPoint();
    }

    /// <summary>
    /// Incremental push: the score is always applied, but a task list is only merged when
    /// non-empty, so an empty list leaves the stored tasks and the UI untouched.
    /// </summary>
    public void TaskStatus(Dragon.TaskStatus body)
    {
        ResetRewordTask(body.score);
        if (body.main_task.Count > 0)
        {
            ResetMainTask(body.main_task);
        }
        if (body.daily.Count > 0)
        {
            ResetDailyTask(body.daily);
        }
        if (body.achieve.Count > 0)
        {
            ResetAchievementTask(body.achieve);
        }
        SetTaskTrackPoint();
    }

    #region 任务跳转
    /// <summary>
    /// 主线任务跳转
    /// </summary>
    /// <param name="task"></param>
    public void TaskSkip(TaskData task)
    {
        // Condition 1 (build) opens the building's upgrade view when the building exists and the
        // building grid when it does not. Condition 2 (upgrade) opens the building, and condition
        // 3 (recruit) opens Training. Any other condition does nothing.
        int conditionType = (int)task.mainTaskCfg.condition;
        if (conditionType == 1)
        {//建造
            bool isConstruction = DatabaseManager.BuildingDatabase.IsConstructionThisBuild((eBuildingType)task.mainTaskCfg.buildingType);
            if (isConstruction)
            {//有这个建筑，然后弹出升级界面
                Message.instance.Send((int)Msg.JUMPTO_UPGRADE_VIEW, JumpType.Building, (eBuildingType)task.mainTaskCfg.buildingType, true);
            }
            else
            {
                Message.instance.Send((int)Msg.JUMPTO_UPGRADE_VIEW, JumpType.BuildingGrid, (eBuildingType)task.mainTaskCfg.buildingType);
            }
        }
        else if (conditionType == 2)
        {//升级

            Message.instance.Send((int)Msg.JUMPTO_UPGRADE_VIEW, JumpType.Building, (eBuildingType)task.mainTaskCfg.buildingType, false);
        }
        else if (conditionType == 3)
        {//招募
            Message.instance.Send((int)Msg.JUMPTO_UPGRADE_VIEW, JumpType.Building, eBuildingType.Training, false);
        }
    }
    /// <summary>
    /// Runs the pending skip once and then clears it; a pending achievement task is cleared without
    /// any navigation.
    /// </summary>
    public void CheckUpSkip()
    {
        if (skipTask != null)
        {
            if (skipTask.TaskType == eTaskType.Main)
            {
                TaskSkip(skipTask);
            }
            else if (skipTask.TaskType == eTaskType.Daily)
            {
                DailySkip(skipTask);
            }
            skipTask = null;
        }
    }
    /// <summary>
    /// 每日任务跳转
    /// </summary>
    /// <param name="task"></param>
    public void DailySkip(TaskData task)
    {
        // A skip backed by a building (GetSkipBuildType returns something other than None) opens
        // that building. The switch below only handles skips with no building; any case it does
        // not list does nothing.
        BuildingDatabase bdDatabase = DatabaseManager.BuildingDatabase;
        eTaskSkip skip = (eTaskSkip)task.dailyCfg.skip;
        eBuildingType type = GetSkipBuildType(skip);
        if (type != eBuildingType.None)
        {
            Message.instance.Send((int)Msg.JUMPTO_UPGRADE_VIEW, JumpType.Building, type, false);
        }
        else
        {
            int posX;
            int posY;
            switch (skip)
            {
                case eTaskSkip.MapGold:
                case eTaskSkip.MapWood:
                case eTaskSkip.MapStone:
                case eTaskSkip.MapIronOre:
                    posX = DatabaseManager.PlayerDatabase.Player.posX;
                    posY = DatabaseManager.PlayerDatabase.Player.posY;
                    // The map jump centres on the player's own position, passed as strings.
                    Message.instance.Send((int)Msg.JUMPTO_UPGRADE_VIEW, JumpType.MapPos, posX.ToString(), posY.ToString());
                    break;
            
                case eTaskSkip.Alliance:
                    UIManager.Instance.HideView<TaskView>("TaskView");
                    Client.Instance.ClientSender.RequestAllianceInfo();
                    break;
                case eTaskSkip.AccBuild:
                    // Speeding up a build opens the building in the active build queue, found by
                    // its areaID; with no queue the player gets an alert.
                    if (bdDatabase.buildQueue != null)
                    {
                        type = bdDatabase.GetBuilding(bdDatabase.buildQueue.areaID).Type;
                        Message.instance.Send((int)Msg.JUMPTO_UPGRADE_VIEW, JumpType.Building, type, true);
                    }
                    else
                    {
                        UIManager.AlertView(LanguageManager.Instance.GetLanguage("QueueIsNull"));
                    }
                    break;
                case eTaskSkip.RankList:
                    UIManager.Instance.ShowView("MainUIView");
                    Message.instance.Send((int)Msg.ON_RANK);
                    break;
            }
        }
        
    }

    /// <summary>
    /// Maps a skip kind to the building that serves it; both Training and AccArmy map to Training.
    /// None means no building applies, and DailySkip uses that to pick its second switch.
    /// </summary>
    public eBuildingType GetSkipBuildType(eTaskSkip skip)
    {
        eBuildingType buildType = eBuildingType.None;
        switch (skip)
        {
            case eTaskSkip.Training:
            case eTaskSkip.AccArmy:
                buildType = eBuildingType.Training;
                break;
            case eTaskSkip.Wish:
                buildType = eBuildingType.Wish;
                break;
            case eTaskSkip.Hospital:
                buildType = eBuildingType.Hospital;
                break;
            case eTaskSkip.Arsenal:
                buildType = eBuildingType.Arsenal;
                break;
            case eTaskSkip.AccTechnology:
                buildType = eBuildingType.Laboratory;
                break;
            case eTaskSkip.IncreaseGold:
                buildType = eBuildingType.GoldOre;
                break;
            case eTaskSkip.IncreaseWood:
                buildType = eBuildingType.Sawmill;
                break;
            case eTaskSkip.IncreaseStone:
                buildType = eBuildingType.Quarry;
                break;
            case eTaskSkip.IncreaseIron:
                buildType = eBuildingType.IronOre;
                break;
        }
        return buildType;
    }
    #endregion

    /// <summary>
    /// Empties all task state and the pending skip; currentScore and the config tables are kept.
    /// </summary>
    public void Clear()
    {
        mainTasks.Clear();
        dailyTasks.Clear();
        dailRewordTasks.Clear();
        achievementTasks.Clear();
        skipTask = null;
    }
}
