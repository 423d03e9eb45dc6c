/// <summary>
/// The first state after loading: the loading view gives way to the login view, and the login starts.
/// </summary>
public class LoginSceneState : IFSMState
{
    public void Enter(object data)
    {
        UIManager.Instance.HideView(WindowName.LoadingView);
        UIManager.Instance.ShowView(WindowName.LoginView);
        GameMain.instance.connectLogic.Connect();
    }

    public void Execute()
    {
    }

    public void Exit()
    {
        UIManager.Instance.HideView(WindowName.LoginView);
    }
}
