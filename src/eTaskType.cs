/// <summary>
/// Task kinds; the claim request and its reply use 1 main, 2 daily reward, 3 achievement
/// (TaskDataBase.cs:331-357).
/// </summary>
public enum eTaskType
{
    Main = 1,
    DailyReword = 2,
    Achievement = 3,
    Daily = 4,
}
