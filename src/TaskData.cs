/*
 * Holds one task of the main, daily or achievement kind. ResetTask stores progress and the open
 * flag, derives the status, then loads the matching config by type to fill ID, name and
 * description. For daily tasks, SetDailyIsOpen may then close the task. SortByStatusAndID and
 * SortByID are comparisons for ordering task lists.
 */
using System;

public class TaskData : Inventory
{
    public eTaskType TaskType;
    public eTaskStatus Status;
    public int Current;
    public int Limit;
    public bool IsOpen;
    public DailyConfig dailyCfg;
    public TaskConfig mainTaskCfg;
    public AchievementConfig achievementCfg;

    public TaskData() { }

    /// <summary>
    /// 重置任务
    /// </summary>
    /// <param name="type">任务类型</param>
    /// <param name="taskID">任务ID</param>
    /// <param name="status"></param> 
    /// <param name="current">当前进度</param>
    /// <param name="limit">限制</param>
    /// <param name="isOpen">是否开启</param>
    public void ResetTask(eTaskType type, int taskID, eTaskStatus status, int current, int limit, int isOpen)
    {
        TaskType = type;

        Current = current;
        Limit = limit;
        // Any nonzero isOpen counts as open. This must be set before the switch, because
        // SetDailyIsOpen reads it.
        IsOpen = Convert.ToBoolean(isOpen);

        // Example: current 3 of limit 5 keeps the given status; current 5 of 5 becomes Waite
        // unless the given status was Claimed.
        Status = (eTaskStatus)(current < limit ? (int)status : (int)eTaskStatus.Waite);    //最后一个状态为 waite,其他状态为 current
        Status = status != eTaskStatus.Claimed ? Status : status;                           //如果任务是已经领奖,则赋值为已经领奖

        // Only the config field for this type is assigned, and the other two keep what they held.
        // A type outside these three cases sets no ID or name.
        switch (type)
        {
            case eTaskType.Main:
                TaskConfig mainCfg = DatabaseManager.TaskDataBase.MainTaskCfgs[taskID];
                mainTaskCfg = mainCfg;
                ID = mainCfg.id;
                Name = LanguageManager.Instance.GetLanguage(mainCfg.name.ToString());
                break;
            case eTaskType.Daily:
                DailyConfig dailycfg = DatabaseManager.TaskDataBase.DailyCfgs[taskID];
                dailyCfg = dailycfg;
                SetDailyIsOpen((eTaskSkip)dailycfg.skip);
                ID = dailycfg.id;
                Name = LanguageManager.Instance.GetLanguage(dailycfg.name.ToString());
                Description = LanguageManager.Instance.GetLanguage(dailycfg.desc.ToString());
                break;
            case eTaskType.Achievement:
                AchievementConfig archicfg = DatabaseManager.TaskDataBase.AchievementCfgs[taskID];
                achievementCfg = archicfg;
                ID = archicfg.id;
                Name = LanguageManager.Instance.GetLanguage(archicfg.name.ToString());
                Description = LanguageManager.Instance.GetLanguage(archicfg.desc.ToString());
                break;
        }

    }

    /// <summary>
    /// A daily task can only be closed here, never opened; the castle, and a skip without a building, count as always present.
    /// </summary>
    private void SetDailyIsOpen(eTaskSkip skip)
    {
        if (!IsOpen)
        {
            return;
        }
        eBuildingType buildingType = DatabaseManager.TaskDataBase.GetSkipBuildType(skip);
        if (buildingType != eBuildingType.Castle && buildingType != eBuildingType.None && !DatabaseManager.BuildingDatabase.HasBuilding(buildingType))
        {
            IsOpen = false;
        }
    }

    /// <summary>
    /// 按照当前状态和id排序
    /// </summary>
    /// <param name="task1"></param>
    /// <param name="task2"></param>
    /// <returns></returns>
    public static int SortByStatusAndID(TaskData task1, TaskData task2)
    {
        // Nulls sort first, and two nulls compare equal.
        if (task1 == null && task2 == null)
        {
            return 0;
        }
        if (task1 != null && task2 == null)
        {
            return 1;
        }
        if (task1 == null && task2 != null)
        {
            return -1;
        }
        int result = 0;
        // Open tasks (1) come before closed ones (0).
        int isOpen1 = Convert.ToInt32(task1.IsOpen);
        int isOpen2 = Convert.ToInt32(task2.IsOpen);
        if (isOpen1 > isOpen2)
        {
            result = -1;
        }
        else if (isOpen1 == isOpen2)
        {
            // Within the same open flag, a lower Status value sorts first, and equal statuses fall
            // back to ascending ID; two open tasks with equal status and IDs 7 and 3 order 3, then
            // 7.
            if (task1.Status > task2.Status)
            {
                result = 1;
            }
            else if (task1.Status == task2.Status)
            {
                return task1.ID.CompareTo(task2.ID);
            }
            else
            {
                result = -1;
            }
        }
        else
        {
            result = 1;
        }
        return result;

    }

    /// <summary>
    /// 按照id排序
    /// </summary> 
    public static int SortByID(TaskData task1, TaskData task2)
    {
        // Same null ordering as SortByStatusAndID.
        if (task1 == null && task2 == null)
        {
            return 0;
        }
        if (task1 != null && task2 == null)
        {
            return 1;
        }
        if (task1 == null && task2 != null)
        {
            return -1;
        }
        return task1.ID.CompareTo(task2.ID);
    }
}
