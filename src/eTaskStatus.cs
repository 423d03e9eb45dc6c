/// <summary>
/// Task state as the server sends it. A task whose progress reached its limit is set to Waite
/// (TaskData.cs:38) and must then offer its reward like Complete, so Waite is Complete; a task
/// under way (In) is Incomplete (TaskDataBase.cs:306, DailyTaskAwardView.cs:151).
/// </summary>
public enum eTaskStatus
{
    Incomplete = 0,
    In = Incomplete,
    Complete = 1,
    Waite = Complete,
    Claimed = 2,
}
