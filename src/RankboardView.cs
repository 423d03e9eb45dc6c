/// <summary>
/// RankboardView screen.
/// </summary>
[UI(Layer = UILayer.Default)]
public class RankboardView : View
{
}
