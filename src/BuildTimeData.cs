/// <summary>
/// A running job shown over a building: its icon, start and end (server seconds) and what to do
/// when it ends. isChange marks data that was replaced and must be shown again.
/// </summary>
public class BuildTimeData
{
    public int startTime;
    public int endTime;
    public string icon;
    public CommonTimeCallBack callBack;
    public bool isChange;
}
