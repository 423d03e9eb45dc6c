/// <summary>
/// The map scene state.
/// </summary>
public class MapSceneState : IFSMState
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
