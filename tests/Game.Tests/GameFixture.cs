using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The game keeps its state in statics (UIManager.Instance, GameMain.instance), as in Unity, so the
/// tests share one game started through the Player's scene setup.
/// </summary>
public class GameFixture
{
    public GameFixture()
    {
        EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Scene.Setup();
    }

    /// <summary>Runs frames until the condition holds, or fails after the given number of frames.</summary>
    public static void RunUntil(Func<bool> condition, int maxFrames = 300)
    {
        for (int i = 0; i < maxFrames && !condition(); i++)
        {
            EngineHost.RunFrame();
            System.Threading.Thread.Sleep(5);
        }
        Assert.True(condition(), "condition not reached in " + maxFrames + " frames");
    }
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture>
{
}
