/*
 * Holds one daily reward task whose ID is compared against the current daily score. ResetTask
 * derives its status from that score, and CompareTo orders tasks by ID.
 */
using System;
using System.Collections.Generic;

public class DailyRewordTask:IComparable<DailyRewordTask>

{
    public int ID;
    public eTaskType TaskType;
    public eTaskStatus Status;

    public List<List<int>> Reward;

    public DailyRewordTask() { }

    /// <summary>
    /// 重置任务
    /// </summary>
    /// <param name="type">任务类型</param>
    /// <param name="taskID">任务ID</param>
    /// <param name="status"></param> 
    public void ResetTask(eTaskType type, int taskID, eTaskStatus status)
    {
        TaskType = type;
        ID = taskID;

        // Example: a score of 30 with ID 40 keeps the given status, while a score of 40 or more
        // turns it into Waite.
        Status = (eTaskStatus)(DatabaseManager.TaskDataBase.currentScore < taskID ? (int)status : (int)eTaskStatus.Waite);    //最后一个状态为 waite,其他状态为 current
        Status = status != eTaskStatus.Claimed ? Status : status;                           //如果任务是已经领奖,则赋值为已经领奖

    }


    public int CompareTo(DailyRewordTask other)
    {
        // A null other sorts first.
        if (other == null)
        {
            return 1;
        }
        return ID.CompareTo(other.ID);
    }
}
