using UnityEngine;
using Xunit;

[Collection("Game")]
public class StartTests
{
    [Fact]
    public void GameMainLoadsAndShowsTheLoginView()
    {
        // The fixture records the state and shown views at startup; by then the loading view must
        // be gone.
        Assert.Equal(SceneState.Login, GameFixture.StartState);
        Assert.Contains("Default/LoginView", GameFixture.StartShown);
        Assert.DoesNotContain("LoadingView", GameFixture.StartShown);
    }
}
