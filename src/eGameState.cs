/// <summary>
/// Game states as the server replies name them; the values are the FSM's SceneState ids.
/// </summary>
public enum eGameState
{
    Login = SceneState.Login,
    MainCity = SceneState.Home,
    Map = SceneState.Map,
}
