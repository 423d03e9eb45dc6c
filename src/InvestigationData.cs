/// <summary>
/// Plain record of a title, message, icon, time and new flag, with no behavior.
/// </summary>
public class InvestigationData
{
    public string title;
    public string msg;
    public string icon;
    public int time;
    public bool isNew;

    public InvestigationData() { }
}
