/// <summary>
/// Covers the screen while the resource list and groups load at start.
/// </summary>
[UI(Layer = UILayer.Default)]
public class LoadingView : View
{
}
