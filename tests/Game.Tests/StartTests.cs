using UnityEngine;
using Xunit;

[Collection("Game")]
public class StartTests
{
    [Fact]
    public void GameMainLoadsAndShowsTheLoginView()
    {
        // Reads the start results from static GameFixture members, which tests in the "Game"
        // collection share.
        Assert.Equal(SceneState.Login, GameFixture.StartState);
        Assert.Contains("Default/LoginView", GameFixture.StartShown);
        Assert.DoesNotContain("LoadingView", GameFixture.StartShown);
    }

    [Fact]
    public void AnEmptyDictionaryCellKeepsTheFieldsValue()
    {
        BuildingConfig row = new BuildingConfig();
        FieldInfoItem condition = new FieldInfoItem("condition", typeof(BuildingConfig).GetField("condition"));
        condition.SetValue(row, "{\"9101\":2}");
        // An empty cell must leave the dictionary parsed from the earlier JSON cell in place, so
        // key "9101" still maps to 2.
        condition.SetValue(row, "");
        Assert.Equal(2, row.condition["9101"]);
    }
}
