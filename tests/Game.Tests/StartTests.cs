using UnityEngine;
using Xunit;

[Collection("Game")]
public class StartTests
{
    [Fact]
    public void GameMainLoadsAndShowsTheLoginView()
    {
        GameFixture.RunUntil(() => GameMain.instance.fsm != null);

        Assert.Equal(SceneState.Login, GameMain.instance.fsm.State);
        string shown = Commands.Show();
        Assert.Contains("Default/LoginView", shown);
        Assert.DoesNotContain("LoadingView", shown);
        Assert.Empty(EngineHost.Exceptions);
    }
}
