/// <summary>
/// The head of a scout report: who, when, and whether the player scouted (isRecon) or was scouted.
/// </summary>
public class ReconDetail_BaseInfo
{
    public string playerName;
    public string timeShow;
    public bool isRecon;
    public bool isSuccess;
    public ReconType reconType;
}
