/// <summary>
/// AllianceView screen.
/// </summary>
[UI(Layer = UILayer.Default)]
public class AllianceView : View
{
}
