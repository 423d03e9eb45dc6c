using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The game keeps its state in statics (UIManager.Instance, GameMain.instance), as in Unity, so the
/// tests share one game, started through the Player's scene setup against the server stand-in.
/// </summary>
public class GameFixture
{
    public static GameServer Server;

    /// <summary>What the screen showed and the FSM state right after GameMain started.</summary>
    public static string StartShown;
    public static int StartState;

    public GameFixture()
    {
        EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Server = new GameServer();
        Server.Start(0);
        Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + Server.Port);
        Scene.Setup();
        StartState = GameMain.instance.fsm.State;
        StartShown = Commands.Show();
    }

    /// <summary>Runs frames until the condition holds, or fails after the given number of frames.</summary>
    public static void RunUntil(Func<bool> condition, int maxFrames = 1000)
    {
        for (int i = 0; i < maxFrames && !condition(); i++)
        {
            EngineHost.RunFrame();
            System.Threading.Thread.Sleep(5);
        }
        Assert.True(condition(), "condition not reached in " + maxFrames + " frames");
    }

    /// <summary>Runs frames until the login has reached the game, then goes to the home city if a test left it.</summary>
    public static void LoggedIn()
    {
        RunUntil(() => GameMain.instance.fsm.State != SceneState.Login);
        GameMain.instance.fsm.State = SceneState.Home;
    }
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture>
{
}
