/// <summary>
/// AllianceManageView screen.
/// </summary>
[UI(Layer = UILayer.Default)]
public class AllianceManageView : View
{
}
