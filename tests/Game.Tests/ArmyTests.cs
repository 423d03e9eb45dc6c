/*
 * Drives the army buildings through the city's building rings, the way a player would. Each test
 * taps a building's plot, waits for its ring to show the building's name, clicks a ring button,
 * then waits on either the screen or the army and building databases. The helpers prepare what a
 * test needs first: Built supplies the building, Gold and HudTests.Diamonds the currency, and Room
 * space in the castle. Every wait goes through GameFixture.RunUntil, which runs frames of the one
 * shared game. State therefore carries from test to test, which is why each test reads its counts
 * before it acts.
 */
using System.Linq;
using Dragon;
using UnityEngine;
using Xunit;

/// <summary>The army's buildings from their rings: training, the hospital, research, the castle wall, the
/// arsenal's arrows and the wishing well.</summary>
[Collection("Game")]
public class ArmyTests
{
    /// <summary>
    /// View path prefixes that end in '/', so a child path can be appended directly; Up trims the
    /// slash back off when it needs the view itself.
    /// </summary>
    const string Train = "Secondary/TrainSoldierView/", Hospital = "Secondary/HospitalView/", Tech = "Secondary/TechnologyView/";
    /// <summary>
    /// Properties rather than fields, so each read goes through DatabaseManager as it stands at
    /// that moment.
    /// </summary>
    static ArmyDatabase Army { get { return DatabaseManager.ArmyDatabase; } }
    static BuildingDatabase Db { get { return DatabaseManager.BuildingDatabase; } }
    static Player Me { get { return DatabaseManager.PlayerDatabase.Player; } }

    /// <summary>
    /// Plot numbers above 9200 sit under FeaPos and the rest under Built_inPos. For example, 9201
    /// gives "ScenePos/FeaPos/GridPosFea9201" and 9104 gives
    /// "ScenePos/Built_inPos/GridPosBuilt_in9104".
    /// </summary>
    static string PlotPath(int area)
    {
        return "ScenePos/" + (area > 9200 ? "FeaPos/GridPosFea" : "Built_inPos/GridPosBuilt_in") + area;
    }

    /// <summary>
    /// True only when the view exists under UIRoot and is active itself; a missing view gives false
    /// rather than an exception.
    /// </summary>
    static bool Up(string view)
    {
        Transform t = GameObject.Find("UIRoot").transform.Find(view.TrimEnd('/'));
        return t != null && t.gameObject.activeSelf;
    }

    static void Tap(int area)
    {
        // Waits for the scene controller to finish changing before tapping, so the tap is not sent
        // while the scene is still changing.
        GameFixture.RunUntil(() => !GameMain.instance.SceneCtl.isChange);
        Commands.Tap(PlotPath(area));
    }

    /// <summary>From the city: a tap on the building, then a button of its ring.</summary>
    static void Open(int area, string button, string view)
    {
        HudTests.Ready();
        // Hides any ring left open first, so the name wait below is satisfied by the ring this tap
        // opens rather than an old one.
        UIManager.Instance.HideView("BuildingView");
        Tap(area);
        // The ring is recognised by its Label_BuildName showing the name of the building at this
        // plot.
        GameFixture.RunUntil(() => HudTests.Shows("Label_BuildName \"" + Db.GetBuilding(area).Name + "\""));
        Commands.Click("Pupop/BuildingView/Container/" + button);
        GameFixture.RunUntil(() => Up(view));
    }

    /// <summary>The plot of a building of the type, built at once for diamonds on a free plot when there is none.</summary>
    static int Built(eBuildingType type)
    {
        // Building IDs double as plot numbers: the returned ID is what Open and Tap take as an
        // area.
        HudTests.Ready();
        BuildingData b = Db.GetSuperLevelBuilding(type);
        if (b == null)
        {
            HudTests.Diamonds(100);
            // Takes the first candidate plot with no building on it; First throws if all six are
            // taken.
            int area = new[] { 9102, 9103, 9202, 9203, 9204, 9205 }.First(a => !Db.HasBuilding(a));
            Db.ReqsBuildRef(BuildRequestCommand.BuildImmediate, area, Db.GetBuildingConfig(type));
            // BuildImmediate still waits for the server's answer, so the loop runs frames until
            // the plot holds the new building.
            GameFixture.RunUntil(() => Db.HasBuilding(area));
            b = Db.GetBuilding(area);
        }
        return b.ID;
    }

    static void Gold(int atLeast)
    {
        // Only sends command 101 when gold is under the bound, then waits for gold to reach at
        // least that bound.
        if (Me.GetPropertyValue(eProperty.Gold) < atLeast)
        {
            Client.Instance.ClientSender.Cmd("101", atLeast.ToString());
            GameFixture.RunUntil(() => Me.GetPropertyValue(eProperty.Gold) >= atLeast);
        }
    }

    static int Idle(eArmyType type)
    {
        return Army.IdleArmys[type].Number;
    }

    /// <summary>Room for a training (the castle's room less the troops owned), the castle raised at once if full.</summary>
    static void Room()
    {
        BuildingData castle = Db.CastleBuilding;
        // Room is the castle's parameter[0] less the troops owned. For example, 100 less 100 gives
        // 0, which is under 1, so the castle is levelled up at once to its upgradeTo config.
        if (castle.config.parameter[0] - Army.ownSoldierCount < 1)
        {
            HudTests.Diamonds(2000);
            Db.ReqsBuildRef(BuildRequestCommand.LevelUpImmediate, castle.ID, Db.GetBuildingConfig(castle.config.upgradeTo));
            // Re-reads the same castle object, so the wait ends once that object's config or the
            // troop count changes.
            GameFixture.RunUntil(() => castle.config.parameter[0] - Army.ownSoldierCount >= 1);
        }
    }

    /// <summary>How many the training screen offers ("Troops to train:N").</summary>
    static int Offered()
    {
        // Takes the text after the colon: "Troops to train:12" gives 12. A label without a colon
        // or number makes this throw.
        return int.Parse(GameObject.Find("UIRoot").transform.Find(Train + "Bottom/Prefab_Bottom/Spr_TarinTitle/Lab_Title").GetComponent<UILabel>().text.Split(':')[1]);
    }

    [Fact]
    public void TrainWithTooLittleGoldThenASecondTroopAtOnceForDiamonds()
    {
        HudTests.Diamonds(500);
        Room();
        // Idle counts are read before training, so the later waits compare against the starting
        // count plus what was offered.
        int warriors = Idle(eArmyType.Warrior), knights = Idle(eArmyType.Knight);
        // Sends the negated gold amount and waits for exactly 0, so the gold training below is
        // sure to lack gold.
        Client.Instance.ClientSender.Cmd("101", (-Me.GetPropertyValue(eProperty.Gold)).ToString());
        GameFixture.RunUntil(() => Me.GetPropertyValue(eProperty.Gold) == 0);

        // The Warrior is in the middle; gold training without gold asks to buy what lacks.
        Open(9201, "Btn_Train", Train);
        Assert.Contains("Label \"Warrior\"", Commands.Show());
        // The offered count is read before clicking, because the collected warriors must equal it.
        int n = Offered();
        Commands.Click(Train + "Bottom/Prefab_Bottom/Btn_Train");
        Assert.Contains("Pupop/BuyLackPropertyView", Commands.Show());
        Commands.Click("Pupop/BuyLackPropertyView/Center/Btn_Buy");
        // Buying what was lacking is enough to start the training; Army.IsTraining marks it as
        // running.
        GameFixture.RunUntil(() => Army.IsTraining);

        // Sped up for diamonds, then collected with a tap on the ground.
        Open(9201, "Btn_AccTrain", "Default/MainUIView");
        // isTrainingPao marks trained troops waiting to be collected on the plot; the tap clears
        // it and adds them to the idle warriors.
        GameFixture.RunUntil(() => Db.isTrainingPao);
        Tap(9201);
        GameFixture.RunUntil(() => Idle(eArmyType.Warrior) == warriors + n);
        Assert.False(Db.isTrainingPao);

        // The Knight, right of the middle, trained at once.
        Room();
        Open(9201, "Btn_Train", Train);
        Transform items = GameObject.Find("UIRoot").transform.Find(Train + "Bottom/ArmyItems");
        // Picks the army item whose local x is 200 and clicks it.
        UICamera.Click(Enumerable.Range(0, items.childCount).Select(i => items.GetChild(i)).First(t => t.localPosition.x == 200).gameObject);
        // Also waits for the drag panel to end its move, so the count read next belongs to the
        // Knight.
        GameFixture.RunUntil(() => HudTests.Shows("Label \"Knight\"") && items.GetComponent<DragPanel>().IsDragEnd);
        n = Offered();
        Commands.Click(Train + "Bottom/Prefab_Bottom/Btn_NowTrain");
        GameFixture.RunUntil(() => Idle(eArmyType.Knight) == knights + n);
        // Guards against the Knight check passing with nothing trained.
        Assert.True(n > 0);
    }

    [Fact]
    public void HealOneTroopThenAllAndCollectTheSelfHealed()
    {
        int area = Built(eBuildingType.Hospital);
        // The gold covers the cures later in the test.
        Gold(10000);
        int warriors = Idle(eArmyType.Warrior), knights = Idle(eArmyType.Knight);
        Open(area, "Btn_Cure", Hospital);
        Assert.True(Army.HurtArmys.ContainsKey(eArmyType.Knight));
        Assert.Contains("Lab_Num \"" + Army.HurtArmys[eArmyType.Knight].Number + "\"", Commands.Show());

        // The hospital heals one soldier by itself (1905); the healed are collected (1904).
        GameFixture.RunUntil(() => HudTests.Shows("Label \"Collect 1 healed\""), 5000);
        // The one self-healed soldier joins the idle warriors when collected.
        Commands.Click(Hospital + "Bottom/Btn_Receive");
        GameFixture.RunUntil(() => Idle(eArmyType.Warrior) == warriors + 1);

        // Read before the cure, since curing the whole troop removes its HurtArmys entry.
        int hurt = Army.HurtArmys[eArmyType.Knight].Number;
        Commands.Click(Hospital + "Center/ScrollView/Grid/Knight/Btn_Cure");
        GameFixture.RunUntil(() => Idle(eArmyType.Knight) == knights + hurt);
        Assert.False(Army.HurtArmys.ContainsKey(eArmyType.Knight));
        // A second cure of a troop the same day costs more: (5 + cures today) tenths of its gold.
        Assert.Equal(1, Army.TodayCurringNumDic[eArmyType.Knight]);
        ArmyData knight = new ArmyData();
        knight.RestData(eArmyType.Knight, 2);
        // One cure today gives 5 + 1 = 6 tenths. For 2 Knights at a gold cost of 50: 50 * 2 * 6 /
        // 10 = 60. Multiplying before dividing keeps integer division from truncating early.
        Assert.Equal(Army.ArmyConfigs[2201].trainCost["1"][2] * 2 * 6 / 10, Army.CureArmyCost(knight, 2));

        Commands.Click(Hospital + "Bottom/Btn_CureAll");
        // Waits for both the data and the empty-list label, so the screen has caught up as well.
        GameFixture.RunUntil(() => Army.HurtArmys.Count == 0 && HudTests.Shows("Lab_Empty \"No wounded troops\""));
    }

    /// <summary>The first row that offers research, from the top.</summary>
    static Transform OpenRow(string sprite)
    {
        // Rows are matched by icon sprite and only active rows count, so a hidden pooled row
        // cannot be picked.
        Transform grid = GameObject.Find("UIRoot").transform.Find(Tech + "Top/Scroll View/Grid");
        return Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i))
            .First(t => t.gameObject.activeSelf && t.Find("ImgIcon").GetComponent<UISprite>().spriteName == sprite);
    }

    [Fact]
    public void ResearchAtOnceForDiamondsAndInTimeForGold()
    {
        int lab = Built(eBuildingType.Laboratory);
        // The Arsenal is built so that the evil archer's other requirement is met before the tips
        // are read.
        Built(eBuildingType.Arsenal);
        HudTests.Diamonds(2000);
        Gold(10000);

        Open(lab, "Btn_Technology", Tech);
        Transform warrior = OpenRow("army_warrior");
        // PriceInfo showing marks the Warrior row as open for research.
        Assert.True(warrior.Find("PriceInfo").gameObject.activeSelf);
        UICamera.Click(warrior.gameObject);
        Assert.Contains("LblTechName \"Research Warrior level 2\"", Commands.Show());
        Commands.Click("Secondary/TechnologyResearchView/BottomLeft/BtnDamondUpgrade");
        // The new level comes back (SetInfoRecvData); at its top level the list shows the row as Max.
        GameFixture.RunUntil(() => Army.CurrentArmyCfg[eArmyType.Warrior].level == 2 && Up(Tech));
        // Removing the training-ground requirement leaves only the empty colour tags, which shows
        // that requirement is the magician's whole tip.
        Assert.Equal("[FF434A][-]", OpenRow("army_magician").Find("Tip").GetComponent<UILabel>().text.Replace("Needs Training Ground level 2", ""));
        // With an Arsenal built the evil archer waits for nothing but the training ground.
        Assert.Equal("[FF434A][-]", OpenRow("army_evilarcher").Find("Tip").GetComponent<UILabel>().text.Replace("Needs Training Ground level 2", ""));
        Assert.Equal("Max level", warrior.Find("Tip").GetComponent<UILabel>().text);

        // The Knight for gold: a running research, finished for diamonds from the laboratory's ring.
        UICamera.Click(OpenRow("army_knight").gameObject);
        Commands.Click("Secondary/TechnologyResearchView/BottomRight/BtnUpgrade");
        // laboratoryTime is set while a research runs and is cleared when it ends.
        GameFixture.RunUntil(() => Db.laboratoryTime != null);
        Open(lab, "Btn_AccTrain", "Default/MainUIView");
        GameFixture.RunUntil(() => Army.CurrentArmyCfg[eArmyType.Knight].level == 2);
        Assert.Null(Db.laboratoryTime);
    }

    /// <summary>
    /// The count of item 2001 held, or 0 when there is no such item.
    /// </summary>
    static int Held() { ItemData d = DatabaseManager.ItemDatabase.GetItem(2001); return d == null ? 0 : d.Number; }

    /// <summary>The ring's item speed-up: a five-minute item ends a short training, another shortens a research.</summary>
    [Fact]
    public void ItemsFromTheRingSpeedUpTrainingAndResearch()
    {
        int lab = Built(eBuildingType.Laboratory);
        HudTests.Diamonds(100);
        Gold(20000);
        Room();
        int held = Held();
        Client.Instance.ClientSender.BuyGoods(1, 2);
        // The wait for two more items confirms the purchase before the speed-ups use them.
        GameFixture.RunUntil(() => Held() == held + 2);

        Client.Instance.ClientSender.TrainSoldier(2, eArmyType.Warrior);
        GameFixture.RunUntil(() => Army.IsTraining);
        Open(9201, "Btn_ItemAccTrain", "Pupop/UseSpeedUpItemView");
        Commands.Click("Pupop/UseSpeedUpItemView/Center/Btn_Use");
        // Waits both for the trained troops to be ready and for one item to be used up.
        GameFixture.RunUntil(() => Db.isTrainingPao && Held() == held + 1);
        Tap(9201);
        // The tap collects the troops; isTrainingPao clearing shows it did.
        GameFixture.RunUntil(() => !Db.isTrainingPao);

        Client.Instance.ClientSender.TechnologyUpgrade(2, (int)eArmyType.ChariotFire, 0);
        GameFixture.RunUntil(() => Db.laboratoryTime != null);
        Open(lab, "Btn_ItemAccTrain", "Pupop/UseSpeedUpItemView");
        Commands.Click("Pupop/UseSpeedUpItemView/Center/Btn_Use");
        // Research takes the next level's 600 seconds: 300 are left.
        GameFixture.RunUntil(() => Held() == held && Db.laboratoryTime.endTime - DatabaseManager.SysTime <= 300);
        // The item only shortened the research, so the level is still 1.
        Assert.Equal(1, Army.CurrentArmyCfg[eArmyType.ChariotFire].level);
        // Cancelling the research leaves the laboratory idle for the tests after it.
        Client.Instance.ClientSender.TechnologyCancel();
        GameFixture.RunUntil(() => Db.laboratoryTime == null);
    }

    [Fact]
    public void RepairTheWallOnceAWhileAndPutOutTheFire()
    {
        HudTests.Diamonds(100);
        Open(9101, "Btn_Defence", "Default/CastleDefenceView");
        WallStatus wall = Db.castleDefenceData;
        int value = wall.wallValue;
        Assert.True(wall.burning);
        Assert.Contains("FireMsg \"Your wall is burning!\"", Commands.Show());

        // The repair button only works once server time has passed modifyWall; the wait allows up
        // to 1000 frames.
        GameFixture.RunUntil(() => DatabaseManager.SysTime > wall.modifyWall, 1000);
        Commands.Click("Default/CastleDefenceView/Bottom/AddDefence/RepairBtn");
        // Reads castleDefenceData afresh rather than through the wall variable.
        GameFixture.RunUntil(() => Db.castleDefenceData.wallValue >= value + 99);
        // The repair cools down: a second one is refused by the screen.
        Commands.Click("Default/CastleDefenceView/Bottom/AddDefence/RepairBtn");
        GameFixture.RunUntil(() => HudTests.Shows("The wall was repaired a short while ago."));

        int diamonds = Me.GetPropertyValue(eProperty.Currency);
        Commands.Click("Default/CastleDefenceView/Bottom/Burning/OutFireBtn");
        GameFixture.RunUntil(() => !Db.castleDefenceData.burning);
        // Putting out the fire costs exactly 50 diamonds.
        Assert.Equal(diamonds - 50, Me.GetPropertyValue(eProperty.Currency));
        GameFixture.RunUntil(() => HudTests.Shows("Desc \"Your wall is not burning.\""));
    }

    [Fact]
    public void FillTheArsenalsArrows()
    {
        int arsenal = Built(eBuildingType.Arsenal);
        Gold(10000);
        GuardDatabase guard = DatabaseManager.GuardDatabase;
        // Waiting for a non-zero limit keeps the full check below from passing as 0 == 0.
        GameFixture.RunUntil(() => guard.ArrowLimit > 0);
        Open(arsenal, "Btn_AddArrow", "Default/MainUIView");
        GameFixture.RunUntil(() => guard.currentArrowCount == guard.ArrowLimit);
        Tap(arsenal);
        GameFixture.RunUntil(() => HudTests.Shows("Btn_ArrowFull"));
    }

    [Fact]
    public void WishForWoodAtTheWishingWell()
    {
        int wood = Me.GetPropertyValue(eProperty.Wood);
        Open(9104, "Btn_Wish", "Secondary/WishPoolView");
        Commands.Click("Secondary/WishPoolView/Bottom/Btn_Wood");
        GameFixture.RunUntil(() => Me.GetPropertyValue(eProperty.Wood) > wood);
        // The result label must name exactly the wood gained, taken as the difference in the
        // property.
        Assert.Contains("Lab_Result \"You got " + (Me.GetPropertyValue(eProperty.Wood) - wood) + " Wood. \"", Commands.Show());
        Assert.Matches("Lab_Free \"Free wishes left today: [0-3]\"", Commands.Show());
    }
}
