/// <summary>
/// The home scene state.
/// </summary>
public class HomeSceneState : IFSMState
{
    public void Enter(object data)
    {
    }

    public void Execute()
    {
    }

    public void Exit()
    {
    }
}
