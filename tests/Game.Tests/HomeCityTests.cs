/*
 * Plays the home city's building jobs through taps on plots and clicks on views in the shared
 * game, checking BuildingDatabase, the player's resources and the scene objects. Each test starts
 * with Ready, because earlier tests leave jobs, views and spent resources behind. EmptyPlot or
 * fixed ids pick the plots, and AreaPath maps them to scene paths. Jobs are started either by
 * clicks or straight through ReqsBuildRef, then ended by FinishForFree, whose tap finishes a job
 * only while it is within the free time.
 */
using UnityEngine;
using Xunit;

/// <summary>The home city's jobs, played by taps on its plots and clicks on its screens.</summary>
[Collection("Game")]
public class HomeCityTests
{
    /// <summary>
    /// These static getters read DatabaseManager again on each use.
    /// </summary>
    static BuildingDatabase Db { get { return DatabaseManager.BuildingDatabase; } }
    static Player Me { get { return DatabaseManager.PlayerDatabase.Player; } }

    static bool Shows(string view)
    {
        // A substring search over the whole UI dump, so a view path or any text inside it counts
        // as shown.
        return Commands.Show().Contains(view);
    }

    /// <summary>The city at rest: built, no job in the queue, the HUD shown, resources enough for a build.</summary>
    static void Ready()
    {
        // Waits until the login is past, meaning any state numbered above Login, then forces the
        // Home state.
        GameFixture.RunUntil(() => GameMain.instance.fsm.State > SceneState.Login);
        GameMain.instance.fsm.State = SceneState.Home;
        // ScenePos marks the built city; the plot paths used below are found under it.
        GameFixture.RunUntil(() => GameObject.Find("ScenePos") != null);
        // A job left by an earlier test is finished for free; otherwise waits on buildQueue or on
        // a free tap would see that job.
        if (Db.buildQueue != null)
        {
            Db.ReqsBuildFree(Db.GetBuilding(Db.buildQueue.areaID));
            GameFixture.RunUntil(() => Db.buildQueue == null);
        }
        // Tops up only when gold is under 10000 or diamonds are under 300, and then waits on gold
        // alone.
        if (Me.GetPropertyValue(eProperty.Gold) < 10000 || Me.GetPropertyValue(eProperty.Currency) < 300)
        {
            Client.Instance.ClientSender.Cmd("100", "1000", "101", "10000", "102", "10000");
            GameFixture.RunUntil(() => Me.GetPropertyValue(eProperty.Gold) >= 10000);
        }
        // As the screens' back buttons do: the HUD again, the camera back from a plot's close-up.
        Message.instance.Send(MsgConst.CANCEL_LOOK_GRID);
    }

    /// <summary>A tap on a plot once the camera is still (a moving camera takes no clicks).</summary>
    static void Tap(string plot)
    {
        // Every tap waits here first, including the tap inside FinishForFree.
        GameFixture.RunUntil(() => !GameMain.instance.SceneCtl.isChange);
        Commands.Tap("ScenePos/" + plot);
    }

    static void TapUntil(string plot, string view)
    {
        // Taps the plot, then waits until the dump contains view, which can be a view path or a
        // button name inside a view.
        Tap(plot);
        GameFixture.RunUntil(() => Shows(view));
    }

    static void FinishForFree(int area)
    {
        // The tap finishes only a job that is free; this assert stops the test here instead of
        // letting it time out on buildQueue.
        Assert.True(Db.GetBuilding(area).IsFree);
        Tap(AreaPath(area));
        GameFixture.RunUntil(() => Db.buildQueue == null);
    }

    static string AreaPath(int area)
    {
        // Plot ids pick the scene group: above 9300 is a resource plot, 9201 to 9300 a feature
        // plot, and the rest built-in. For example, 9335 gives ResPos/GridPosRes9335 and 9250
        // gives FeaPos/GridPosFea9250.
        return area > 9300 ? "ResPos/GridPosRes" + area : area > 9200 ? "FeaPos/GridPosFea" + area : "Built_inPos/GridPosBuilt_in" + area;
    }

    /// <summary>The highest resource plot with no building.</summary>
    internal static int EmptyPlot()
    {
        // With 9335 and 9334 built, the count returns 9333.
        int plot = 9335;
        while (Db.HasBuilding(plot))
            plot--;
        return plot;
    }

    /// <summary>A level 1 gold mine, built and finished on an empty plot.</summary>
    static int NewGoldMine()
    {
        int plot = EmptyPlot();
        // Sent straight to the database, skipping the construction views, then finished for free.
        Db.ReqsBuildRef(BuildRequestCommand.Build, plot, Db.GetBuildingConfig(eBuildingType.GoldOre));
        GameFixture.RunUntil(() => Db.HasBuilding(plot));
        FinishForFree(plot);
        return plot;
    }

    [Fact]
    public void BuildOnAnEmptyPlot()
    {
        Ready();
        int plot = EmptyPlot();
        int gold = Me.GetPropertyValue(eProperty.Gold);

        // An empty plot opens ConstructionView. Its construction button leads to the second view,
        // whose level-up button sends the build.
        TapUntil(AreaPath(plot), "Default/ConstructionView");
        Commands.Click("Default/ConstructionView/Bottom/Btn_Construction");
        Assert.Contains("Default/BuildingConstructionSecView", Commands.Show());
        Commands.Click("Default/BuildingConstructionSecView/BottomRight/Btn_LevelUp");
        GameFixture.RunUntil(() => Db.HasBuilding(plot));

        BuildingData building = Db.GetBuilding(plot);
        // The new record starts in the Construction state, gold has been spent, and a HomeBuild
        // sits under the plot's scene object.
        Assert.Equal(eBuildingState.Construction, building.State);
        Assert.True(Me.GetPropertyValue(eProperty.Gold) < gold);
        Assert.NotNull(GameObject.Find("ScenePos/" + AreaPath(plot)).GetComponentInChildren<HomeBuild>());
        FinishForFree(plot);
        Assert.Equal(eBuildingState.Normal, building.State);
    }

    /// <summary>A level 2 castle at least, as every second level of the others asks.</summary>
    static void CastleAtLevel2()
    {
        BuildingData castle = Db.CastleBuilding;
        // Only a level 1 castle is raised, at once through LevelUpImmediate to the config its
        // upgradeTo names.
        if (castle.Level == 1)
        {
            Db.ReqsBuildRef(BuildRequestCommand.LevelUpImmediate, castle.ID, Db.GetBuildingConfig(castle.config.upgradeTo));
            GameFixture.RunUntil(() => castle.Level == 2);
        }
    }

    [Fact]
    public void UpgradeFromTheBuildingRing()
    {
        Ready();
        CastleAtLevel2();
        int area = NewGoldMine();
        BuildingData building = Db.GetBuilding(area);

        TapUntil(AreaPath(area), "Pupop/BuildingView");
        Commands.Click("Pupop/BuildingView/Container/Btn_Upgrade");
        // The level-up view shows the new mine's current level, Lv.1.
        Assert.Contains("title_lv \"Lv.1\"", Commands.Show());
        Commands.Click("Default/BuildingLevelUpView/Bottom/Btn_LevelUp");
        // The job enters the Levelup state, is finished for free, and then level 2 is awaited.
        GameFixture.RunUntil(() => building.State == eBuildingState.Levelup);
        FinishForFree(area);
        GameFixture.RunUntil(() => building.Level == 2);
    }

    [Fact]
    public void InfoShowsEveryLevelAndDemolishEmptiesThePlot()
    {
        Ready();
        // Plot 9334 is shared between runs of this test; a sawmill is built there only if the plot
        // is empty.
        int plot = 9334;
        if (!Db.HasBuilding(plot))
        {
            Db.ReqsBuildRef(BuildRequestCommand.Build, plot, Db.GetBuildingConfig(eBuildingType.Sawmill));
            GameFixture.RunUntil(() => Db.HasBuilding(plot));
            FinishForFree(plot);
        }

        TapUntil(AreaPath(plot), "Pupop/BuildingView");
        Commands.Click("Pupop/BuildingView/Container/Btn_Info");
        Commands.Click("Default/BuildingDetailsView/BottomLeft/Btn_MoreInfo");
        // Four InfoBarItem children are expected, counted on the UIRoot object itself rather than
        // in the dump.
        Assert.Equal(4, GameObject.Find("UIRoot").transform.Find("Default/BuildingInfoView/Top/UIScrollView/UITable/InfoBarItem").childCount);
        Commands.Click("Default/BuildingInfoView/TopLeft/BtnBack");
        Commands.Click("Default/BuildingDetailsView/BottomRight/Btn_Destroy");
        // Button0 confirms the demolish dialog.
        Commands.Click("TipAndWraning/DialogView/Center/Button0");
        // Demolishing is a job too: it enters the Destroy state and is finished for free. After
        // that the plot is empty, and the scene's HomeBuild goes, which the RunUntil allows to
        // take later frames.
        GameFixture.RunUntil(() => Db.GetBuilding(plot).State == eBuildingState.Destroy);
        FinishForFree(plot);
        Assert.False(Db.HasBuilding(plot));
        GameFixture.RunUntil(() => GameObject.Find("ScenePos/" + AreaPath(plot)).GetComponentInChildren<HomeBuild>() == null);
    }

    [Fact]
    public void HarvestAndBoostAResourceBuilding()
    {
        Ready();
        // The building on plot 9301 is harvested; its gold goes to the player.
        BuildingData mine = Db.GetBuilding(9301);
        // Two units at least, so the server (whose second may run a little behind) has one too.
        GameFixture.RunUntil(() => mine.ResCurrent > 1, 4000);
        int gold = Me.GetPropertyValue(eProperty.Gold);

        TapUntil(AreaPath(9301), "Pupop/BuildingView");
        Commands.Click("Pupop/BuildingView/Container/Btn_HarvestRes");
        GameFixture.RunUntil(() => Me.GetPropertyValue(eProperty.Gold) > gold);
        // Gold rises first, then the harvest tip shows.
        GameFixture.RunUntil(() => Shows("TipAndWraning/ResourceHarvestTip"));

        // resLastTime at or before SysTime means no boost is running yet; a boost moves it past
        // SysTime, which is what the wait below looks for.
        Assert.True(mine.resLastTime <= DatabaseManager.SysTime);
        int diamonds = Me.GetPropertyValue(eProperty.Currency);
        TapUntil(AreaPath(9301), "Pupop/BuildingView");
        Commands.Click("Pupop/BuildingView/Container/Btn_IncreaseCurrency");
        GameFixture.RunUntil(() => mine.resLastTime > DatabaseManager.SysTime);
        // The boost is expected to cost twice the building's level in diamonds, for example 2 at
        // level 1.
        Assert.Equal(diamonds - mine.Level * 2, Me.GetPropertyValue(eProperty.Currency));
        // Label_Increase on the ring marks the running boost.
        TapUntil(AreaPath(9301), "Label_Increase");
    }

    [Fact]
    public void SpeedUpALongUpgradeWithItemsOrDiamonds()
    {
        Ready();
        CastleAtLevel2();
        BuildingData castle = Db.CastleBuilding;
        Assert.Equal(2, castle.Level);
        // Plain LevelUp starts the third level, whose time is expected to exceed the free time;
        // IsFree is false.
        Db.ReqsBuildRef(BuildRequestCommand.LevelUp, castle.ID, Db.GetBuildingConfig(castle.config.upgradeTo));
        GameFixture.RunUntil(() => castle.State == eBuildingState.Levelup);
        Assert.False(castle.IsFree);

        TapUntil(AreaPath(castle.ID), "Btn_SpeedUpProp");
        Commands.Click("Pupop/BuildingView/Container/Btn_SpeedUpProp");
        // The shown time starts with 00:0, which is under ten minutes in the hh:mm:ss form these
        // labels use.
        Assert.Contains("Lab_ShowReTime \"00:0", Commands.Show());
        // Closes the item view so the diamond path can be tried next.
        Commands.Click("Pupop/UseSpeedUpItemView/Center/Btn_Bg_Back");

        // The price is read before the popup opens and matched against the popup's Lab_JewelNum.
        int price = Db.GetThisBuildNeedDiamond(castle);
        int diamonds = Me.GetPropertyValue(eProperty.Currency);
        TapUntil(AreaPath(castle.ID), "Btn_SpeedUpCurrency");
        Commands.Click("Pupop/BuildingView/Container/Btn_SpeedUpCurrency");
        Assert.Contains("Lab_JewelNum \"" + price + "\"", Commands.Show());
        Commands.Click("Pupop/SpeedUpTipView/Center/Btn_Buy");
        GameFixture.RunUntil(() => castle.Level == 3);
        Assert.InRange(diamonds - Me.GetPropertyValue(eProperty.Currency), price - 1, price);
    }

    [Fact]
    public void AnUnmetConditionShowsItsTipAndLackingResourcesAreOfferedForDiamonds()
    {
        Ready();
        int plot = EmptyPlot();
        int level = Db.CastleBuilding.Level;
        BuildConditionItem item = new BuildConditionItem(PoolManager.Instance.GetAtPool("View", "BuildConditionItem"));
        // SetPreviaBuild returns null when the castle level is already met and a value when one
        // more level is asked for. The item's object goes back to the pool afterwards.
        Assert.Null(item.SetPreviaBuild(BuildConditionType.PreviaBuild, (int)eBuildingType.Castle, level));
        Assert.NotNull(item.SetPreviaBuild(BuildConditionType.PreviaBuild, (int)eBuildingType.Castle, level + 1));
        PoolManager.Instance.AddToPool("BuildConditionItem", item.gameObject);

        // A made-up sawmill config whose expense asks for 123 more wood than the player holds, so
        // the build request finds wood lacking.
        BuildingConfig dear = new BuildingConfig { buildingType = (int)eBuildingType.Sawmill };
        dear.buildingExpend = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<int>>
            { { "1", new System.Collections.Generic.List<int> { 1, (int)eProperty.Wood, Me.GetPropertyValue(eProperty.Wood) + 123 } } };
        Db.ReqsBuildRef(BuildRequestCommand.Build, plot, dear);
        // The lacking-resource view shows the shortfall, 123.
        Assert.Contains("Lab_Num \"123\"", Commands.Show());
        // Paying sends the build again, the server buying what is missing for diamonds.
        Commands.Click("Pupop/BuyLackPropertyView/Center/Btn_Buy");
        GameFixture.RunUntil(() => Db.HasBuilding(plot));
        // The plot then holds a sawmill, which is finished for free.
        Assert.Equal(eBuildingType.Sawmill, Db.GetBuilding(plot).Type);
        FinishForFree(plot);
    }

    [Fact]
    public void GetMoreOnALackingRowOpensTheFastShopAndClosingItRedrawsTheScreen()
    {
        Ready();
        int plot = EmptyPlot();
        Client.Instance.ClientSender.Cmd("101", (100 - Me.GetPropertyValue(eProperty.Gold)).ToString(), "102", "1000");
        // Waits until gold is exactly 100, low enough for the construction view to show a lacking
        // row with a get-more button.
        GameFixture.RunUntil(() => Me.GetPropertyValue(eProperty.Gold) == 100);
        const string rows = "Default/BuildingConstructionSecView/Bottom/Spr_Condition_bg/UIScrollView/UIGrid";

        TapUntil(AreaPath(plot), "Default/ConstructionView");
        Commands.Click("Default/ConstructionView/Bottom/Btn_Construction");
        // ShownIn finds btn_go in the rows' grid. The fast shop it opens is titled with the name
        // GetPropertyName gives for id 101.
        UICamera.Click(ItemShopTests.ShownIn(rows, "btn_go"));
        Assert.Contains("Lab_Title \"" + LanguageManager.Instance.GetPropertyName(101) + "\"", Commands.Show());
        UICamera.Click(ItemShopTests.ShownIn("Pupop/FastShopView/Center/UIScrollView/UIGrid", "Btn_Buy"));
        GameFixture.RunUntil(() => Shows("TipAndWraning/DialogView"));
        // Button0 confirms the purchase dialog.
        Commands.Click("TipAndWraning/DialogView/Center/Button0");
        GameFixture.RunUntil(() => Me.GetPropertyValue(eProperty.Gold) > 100);
        Commands.Click("Pupop/FastShopView/Center/Btn_Back");

        Assert.Contains("Default/BuildingConstructionSecView", Commands.Show());
        // The construction view is redrawn after the shop closes: with gold now above 100, no row
        // offers btn_go.
        Assert.Null(ItemShopTests.ShownIn(rows, "btn_go"));
    }

    [Fact]
    public void ASpeedUpItemFinishesABuildingUnderConstruction()
    {
        Ready();
        // The item is bought once if the player has none, and the wait is for it to appear.
        if (DatabaseManager.ItemDatabase.GetItem(2001) == null)
        {
            Client.Instance.ClientSender.BuyGoods(1, 1);
            GameFixture.RunUntil(() => DatabaseManager.ItemDatabase.GetItem(2001) != null);
        }
        int held = DatabaseManager.ItemDatabase.GetItem(2001).Number, plot = EmptyPlot();
        Db.ReqsBuildRef(BuildRequestCommand.Build, plot, Db.GetBuildingConfig(eBuildingType.GoldOre));
        GameFixture.RunUntil(() => Db.HasBuilding(plot));
        // Within freeTime a tap finishes the build for free; the ring shows above it.
        DatabaseManager.PlayerDatabase.freeTime = 0;
        // The finally sets freeTime back to 300 even when an assert fails, so later tests can
        // finish jobs for free again.
        try
        {
            TapUntil(AreaPath(plot), "Btn_SpeedUpProp");
            Commands.Click("Pupop/BuildingView/Container/Btn_SpeedUpProp");
            // Asks for 5 items; the input is expected to show 1 and the speed-up time 00:05:00.
            Commands.Type("Pupop/UseSpeedUpItemView/Center/Slider_Bar/Inp_Value", "5");
            // One covers the time left.
            Assert.Contains("Inp_Value [1]", Commands.Show());
            Assert.Contains("Lab_ShowSpeedTiem \"00:05:00\"", Commands.Show());
            Commands.Click("Pupop/UseSpeedUpItemView/Center/Btn_Use");
            // Both an empty queue and the Normal state are awaited.
            GameFixture.RunUntil(() => Db.buildQueue == null && Db.GetBuilding(plot).State == eBuildingState.Normal);
        }
        finally
        {
            DatabaseManager.PlayerDatabase.freeTime = 300;
        }
        ItemData left = DatabaseManager.ItemDatabase.GetItem(2001);
        // One item fewer is held afterwards; a missing record counts as 0.
        Assert.Equal(held - 1, left == null ? 0 : left.Number);
    }

    [Fact]
    public void UpgradeNowShowsTheNewLevelInTheOpenUpgradeView()
    {
        Ready();
        CastleAtLevel2();
        int plot = NewGoldMine();

        TapUntil(AreaPath(plot), "Pupop/BuildingView");
        Commands.Click("Pupop/BuildingView/Container/Btn_Upgrade");
        // Upgrade-now from the open view: the title turns to Lv.2, and the next-level label reads
        // the NEXT_LEVEL text, two spaces, then 3.
        Commands.Click("Default/BuildingLevelUpView/Bottom/Btn_LevelUpQuick");
        GameFixture.RunUntil(() => Shows("title_lv \"Lv.2\""));
        Assert.Contains("Label_NextLevel \"" + LanguageManager.Instance.GetLanguage("NEXT_LEVEL") + "  3\"", Commands.Show());
    }
}
