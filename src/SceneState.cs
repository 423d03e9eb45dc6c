/// <summary>
/// Scene state ids that GameMain registers in its FSM. None of them uses 0, the FSM's starting
/// State.
/// </summary>
public class SceneState 
{
    public const int Login = 1;
    public const int Home = 2;
    public const int Map = 3;
}
