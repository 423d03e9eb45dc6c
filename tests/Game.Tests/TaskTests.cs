/*
 * UI-driven tests of the task screen: each HUD test starts from HudTests.Ready, opens the screen
 * through the bottom task button, clicks through Commands, then polls with GameFixture.RunUntil
 * until the task data or the shown views change. Assertions read state back through
 * DatabaseManager, so they check the data behind a click as well as what is shown. The xUnit
 * collection attribute keeps these tests from running in parallel with others in the same
 * collection, so they can share one game. The last test needs only a logged-in game and checks how
 * TaskData.ResetTask derives a status and which building each skip target maps to.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Tasks: the HUD's task screen, claiming and going to a task, and the task rules.</summary>
[Collection("Game")]
public class TaskTests
{
    const string Item = "Default/TaskView/Top/QuestGroup/RecommendItem/";

    [Fact]
    public void ClaimTheMainTaskThenGoToTheNext()
    {
        HudTests.Ready();
        HudTests.Click("Default/MainUIView/Bottom/Btn_Task", "Default/TaskView");
        TaskData task = DatabaseManager.TaskDataBase.GetCurrentTask();
        // Precondition: the current main task must already be claimable when the test starts.
        Assert.Equal(eTaskStatus.Complete, task.Status);
        // Gold is read before the claim so the reward can be checked as a difference.
        int gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);

        Commands.Click(Item + "Btn_ReciveRecommend");
        GameFixture.RunUntil(() => task.Status == eTaskStatus.Claimed);
        // The expected gold is the old gold plus element 2 of the reward entry keyed "1".
        Assert.Equal(gold + task.mainTaskCfg.reward["1"][2], DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        // Waits until the Go button appears, which is when the list has moved on to the next task.
        GameFixture.RunUntil(() => HudTests.Shows("Btn_Goto"));

        // The next task (upgrade the castle) leads to the castle's building menu.
        Commands.Click(Item + "Btn_Goto");
        GameFixture.RunUntil(() => HudTests.Shows("Pupop/BuildingView"));
        // Going to the building also closes the task screen.
        Assert.False(HudTests.Shows("Default/TaskView"));
    }

    [Fact]
    public void DailyTaskPopupAndScoreChest()
    {
        HudTests.Ready();
        // Gold taken from a mine is a daily task worth the first chest's 20 points.
        DailyRewordTask chest = DatabaseManager.TaskDataBase.dailRewordTasks.Find(t => t.ID == 20);
        // The chest may already be Complete in the shared game, and then the harvest is skipped.
        if (chest.Status != eTaskStatus.Complete)
        {
            BuildingData mine = DatabaseManager.BuildingDatabase.GetBuilding(9301);
            // Waits, with 4000 as the RunUntil limit, until the mine holds more than 1 before
            // harvesting it.
            GameFixture.RunUntil(() => mine.ResCurrent > 1, 4000);
            DatabaseManager.BuildingDatabase.ReqsHarvest(mine);
            GameFixture.RunUntil(() => chest.Status == eTaskStatus.Complete);
        }
        HudTests.Click("Default/MainUIView/Bottom/Btn_Task", "Default/TaskView");
        // The screen opens on the achievements when one is ready to claim and no quest is.
        Commands.Click("Default/TaskView/Bottom/Toggle_Quest");
        // Grid children are named by row index, so "0" is the first daily row.
        HudTests.Click("Default/TaskView/Top/DailyGroup/DailyScrollView/DailyGrid/0", "Pupop/TaskPopupView");
        HudTests.Click("Default/TaskView/Bottom/DailyRewordGroup/IntegralProgress/widget1/Btn_20", "Pupop/DailyTaskAwardView");
        Commands.Click("Pupop/DailyTaskAwardView/Center/Group/Btn_Award");
        GameFixture.RunUntil(() => chest.Status == eTaskStatus.Claimed);
    }

    [Fact]
    public void TheAllianceDailyTaskIsOpenAndItsGoReachesTheAllianceScreen()
    {
        HudTests.Ready();
        // Joining an alliance needs no building, so its row is open from the start.
        int row = DatabaseManager.TaskDataBase.GetTaskList(eTaskType.Daily).FindIndex(t => t.dailyCfg.skip == (int)eTaskSkip.Alliance);
        HudTests.Click("Default/MainUIView/Bottom/Btn_Task", "Default/TaskView");
        Commands.Click("Default/TaskView/Bottom/Toggle_Quest");
        HudTests.Click("Default/TaskView/Top/DailyGroup/DailyScrollView/DailyGrid/" + row, "Pupop/TaskPopupView");
        Commands.Click("Pupop/TaskPopupView/Center/Spr_Bg/Btn_Goto");
        // Either alliance view counts as reached.
        GameFixture.RunUntil(() => HudTests.Shows("Default/JoinAllianceView") || HudTests.Shows("Default/AllianceView"));
    }

    [Fact]
    public void ABuildingBuiltReachesAnAchievementStarAndItsClaimGivesItsDiamonds()
    {
        HudTests.Ready();
        HudTests.Diamonds(100);
        BuildingDatabase db = DatabaseManager.BuildingDatabase;
        int area = HomeCityTests.EmptyPlot();
        // BuildImmediate on a free plot; the loop below waits until the plot reports a building.
        db.ReqsBuildRef(BuildRequestCommand.BuildImmediate, area, db.GetBuildingConfig(eBuildingType.Sawmill));
        GameFixture.RunUntil(() => db.HasBuilding(area));
        // Ready is called again after building, before the task screen is opened.
        HudTests.Ready();

        // Both groups are listed, each at its first star not claimed.
        HudTests.Click("Default/MainUIView/Bottom/Btn_Task", "Default/TaskView");
        HudTests.Click("Default/TaskView/Bottom/Toggle_Achievement", "Label_AchievementName \"Commander\"");
        // The first entry of achievement group 1 is the star expected at its first unclaimed step.
        TaskData star = DatabaseManager.TaskDataBase.GetAchievementList().Find(t => t.achievementCfg.group == 1);
        GameFixture.RunUntil(() => star.Status == eTaskStatus.Complete && HudTests.Shows("Label_AchievementName \"" + star.Name + "\""));
        Transform list = Commands.FindUI("Default/TaskView/Top/AchievementScrollView").transform;
        // Only active children are searched, and the row is picked by the label holding the star's
        // name, because its position in the list is not fixed.
        Transform item = list.Cast<Transform>().First(t => t.gameObject.activeSelf && t.Find("Label_AchievementName").GetComponent<UILabel>().text == star.Name);
        int diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);

        // The claim button is clicked on the found object, since its path depends on which row
        // matched.
        UICamera.Click(item.Find("Widget_IsReward/Btn_Receive").gameObject);
        GameFixture.RunUntil(() => star.Status == eTaskStatus.Claimed);
        Assert.Equal(diamonds + star.achievementCfg.reward, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
    }

    [Fact]
    public void TaskStatusAndSkipRules()
    {
        GameFixture.LoggedIn();
        TaskData task = new TaskData();
        // Passing Incomplete with the fourth and fifth arguments both 2 still yields Complete.
        task.ResetTask(eTaskType.Main, 2, eTaskStatus.Incomplete, 2, 2, 1);
        Assert.Equal(eTaskStatus.Complete, task.Status);
        // Claimed stays Claimed even with 0 as the fourth argument.
        task.ResetTask(eTaskType.Main, 2, eTaskStatus.Claimed, 0, 2, 1);
        Assert.Equal(eTaskStatus.Claimed, task.Status);
        // With 1 against 2, Incomplete stays Incomplete.
        task.ResetTask(eTaskType.Main, 2, eTaskStatus.Incomplete, 1, 2, 1);
        Assert.Equal(eTaskStatus.Incomplete, task.Status);

        TaskDataBase db = DatabaseManager.TaskDataBase;
        Assert.Equal(eBuildingType.Laboratory, db.GetSkipBuildType(eTaskSkip.AccTechnology));
        Assert.Equal(eBuildingType.Training, db.GetSkipBuildType(eTaskSkip.AccArmy));
        // A skip with no building maps to None.
        Assert.Equal(eBuildingType.None, db.GetSkipBuildType(eTaskSkip.MapGold));
    }
}
