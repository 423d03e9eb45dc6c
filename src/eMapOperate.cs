/// <summary>
/// The buttons of MapOperateView, one for each thing that can be done to a map tile or a march.
/// </summary>
public enum eMapOperate
{
    Close,
    LordDetails,
    Explain,
    Details,
    Recall,
    Investigation,
    Attack,
    Acc,
    Collect,
    CollectDetails,
    Capture,
    CollectBack,
}
