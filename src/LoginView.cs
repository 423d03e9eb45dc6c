/// <summary>
/// The login screen shown in the Login state.
/// </summary>
[UI(Layer = UILayer.Default)]
public class LoginView : View
{
}
