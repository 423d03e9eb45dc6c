/*
 * Plays the world map and war mail through cell taps, map jumps and screen clicks on the one
 * shared game. Home and OnMap put the game in the city or on the map by setting the FSM state and
 * waiting for the scene. Find and TapTile then work on the square of tiles loaded around the
 * player's castle, so OnMap has to come before them. Dispose returns to the city after each test,
 * since the other test classes start there. The last tests build their own BattleDatabase or
 * WarInfoDatabase, or push data into the shared databases, and check parsing and visibility
 * without the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dragon;
using UnityEngine;
using Xunit;

/// <summary>The world map and the war mail, played by taps on map cells and clicks on their screens.</summary>
[Collection("Game")]
public class MapTests : IDisposable
{
    /// <summary>Each test leaves the game in the city, where the other tests start.</summary>
    public void Dispose()
    {
        // xUnit creates a fresh instance for each test and disposes it afterwards, so this runs
        // after every test, including a failed one.
        Home();
    }

    /// <summary>In the city once it is built behind the clouds (its HUD shown).</summary>
    static void Home()
    {
        // Depends on every in-game state being ordered above Login.
        GameFixture.RunUntil(() => GameMain.instance.fsm.State > SceneState.Login);
        GameMain.instance.fsm.State = SceneState.Home;
        // Building the city takes a while, hence the 3000-frame limit; ScenePos is the city's
        // root.
        GameFixture.RunUntil(() => GameObject.Find("ScenePos") != null, 3000);
        UIManager.Instance.ShowView(WindowName.MainUIView);
    }

    static Player Me { get { return DatabaseManager.PlayerDatabase.Player; } }
    static BattleDatabase Battles { get { return DatabaseManager.BattleDatabase; } }

    static bool Shows(string view)
    {
        // A plain substring check on the whole screen dump, so a view name also matches any longer
        // path or text that contains it.
        return Commands.Show().Contains(view);
    }

    static Vector3 World(int x, int y)
    {
        // The grid's y becomes the world's z; the height is always 0.
        float wx, wz;
        MapUtils.GridToWorld(x, y, out wx, out wz);
        return new Vector3(wx, 0, wz);
    }

    /// <summary>The shown grid of a cell (pooled grids keep the name of the cell they showed last).</summary>
    static GameObject Cell(int x, int y)
    {
        // Returns null when no map is loaded. Inactive pooled grids are skipped because they keep
        // an old cell's name.
        GameObject container = GameObject.Find("MapScene/Container");
        if (container != null)
            foreach (Transform t in container.transform)
                if (t.name == "Grid_" + x + "_" + y && t.gameObject.activeSelf)
                    return t.gameObject;
        return null;
    }

    /// <summary>On the map over the player's castle, its cells loaded and no march of the player's under way.</summary>
    static void OnMap()
    {
        GameFixture.RunUntil(() => GameMain.instance.fsm.State > SceneState.Login);
        GameMain.instance.fsm.State = SceneState.Map;
        // Centres the map on the castle; the next wait holds until that cell shows.
        Message.instance.Send(MsgCMD.MapJumpPos, Me.posX, Me.posY);
        GameFixture.RunUntil(() => Cell(Me.posX, Me.posY) != null);
        // Waits for any earlier march to end, so counts such as GetQueues().Count == 1 refer to
        // this test's march.
        GameFixture.RunUntil(() => Battles.GetQueues().Count == 0, 3000);
        UIManager.Instance.ShowView(WindowName.MainUIView);
    }

    /// <summary>The first tile within the loaded part that matches.</summary>
    static MapData Find(Predicate<MapData> match)
    {
        // Scans from -QueryRange/2 to +QueryRange/2 with integer halves, row by row from the
        // lowest y offset. If QueryRange is 10, that is 11 by 11 tiles. Returns null when nothing
        // matches.
        for (int dy = -MapSceneState.QueryRange / 2; dy <= MapSceneState.QueryRange / 2; dy++)
            for (int dx = -MapSceneState.QueryRange / 2; dx <= MapSceneState.QueryRange / 2; dx++)
            {
                MapData md = DatabaseManager.MapDatabase.GetMapData(Me.posX + dx, Me.posY + dy);
                if (md != null && match(md))
                    return md;
            }
        return null;
    }

    /// <summary>A tap on a map tile once the camera is still, as the Player's tap does.</summary>
    static void TapTile(MapData md, string view)
    {
        GameFixture.RunUntil(() => !GameMain.instance.SceneCtl.isChange);
        // Cell must be showing, or this throws; the click goes to the screen point of the cell's
        // world position.
        EngineHost.Click(GameMain.MainCamera.WorldToScreenPoint(Cell(md.posX, md.posY).transform.position));
        GameFixture.RunUntil(() => Shows(view));
    }

    static void SetGold(int gold)
    {
        // Sends the difference, so the gold ends at exactly the given value: 5000 wanted with 7000
        // held sends "-2000".
        Client.Instance.ClientSender.Cmd("101", (gold - Me.GetPropertyValue(eProperty.Gold)).ToString(), "100", "1000");
        GameFixture.RunUntil(() => Me.GetPropertyValue(eProperty.Gold) == gold);
    }

    [Fact]
    public void BrowseTheMapMoveTheCameraJumpAndGoHome()
    {
        Home();
        Commands.Click("Default/MainUIView/Bottom/Btn_World");
        GameFixture.RunUntil(() => Cell(Me.posX, Me.posY) != null);
        Assert.Contains("Label \"My castle\"", Commands.Show());
        // A resource tile within the loaded square is needed by the collect test.
        Assert.NotNull(Find(md => md.type == eMapType.Resource));

        // The camera goes far off: the next cells are asked for, the castle's leave the map.
        GameMain.instance.SceneCtl.MoveTo(World(Me.posX + 40, Me.posY), null);
        // Moving 40 columns away unloads both the castle's cell and its map data.
        GameFixture.RunUntil(() => Cell(Me.posX, Me.posY) == null && DatabaseManager.MapDatabase.GetMapData(Me.posX, Me.posY) == null);

        // A chat link's jump centres the castle's cell again.
        Message.instance.Send(MsgCMD.Jump, JumpType.MapPos, Me.posX.ToString(), Me.posY.ToString());
        GameFixture.RunUntil(() => Cell(Me.posX, Me.posY) != null);
        // The jump puts the camera exactly on the castle's world point.
        Assert.Equal(World(Me.posX, Me.posY), GameMain.instance.SceneCtl.Point);

        Commands.Click("Default/MainUIView/Bottom/Btn_World");
        // The same button leads back to the city; the wait ends when the city is built and the map
        // scene is gone.
        GameFixture.RunUntil(() => GameObject.Find("ScenePos") != null && GameObject.Find("MapScene") == null);
        Assert.Equal(SceneState.Home, GameMain.instance.fsm.State);
    }

    [Fact]
    public void MoveTheCastleToAnEmptyTile()
    {
        OnMap();
        // Starts two rows up and one column left of the castle and steps left until a tile has no
        // map data. From a castle at (50,50) it tries (49,48), then (48,48), and so on.
        int x = Me.posX - 1, y = Me.posY - 2;
        while (DatabaseManager.MapDatabase.GetMapData(x, y) != null)
            x--;

        GameFixture.RunUntil(() => !GameMain.instance.SceneCtl.isChange);
        Vector3 empty = World(x, y);
        // A tap on empty ground is given as world coordinates "x,y,z" rather than an object path.
        Commands.Tap(empty.x + "," + empty.y + "," + empty.z);
        GameFixture.RunUntil(() => Shows("Secondary/MapMoveCityView"));
        Assert.Contains("Label \"X:" + x + " Y:" + y + "\"", Commands.Show());
        Commands.Click("Secondary/MapMoveCityView/Frame/Btn_Move");

        GameFixture.RunUntil(() => Me.posX == x && Me.posY == y && Cell(x, y) != null);
        // The tile's map data now names the player as its user.
        Assert.Equal(Me.uid, DatabaseManager.MapDatabase.GetMapData(x, y).mapUser.uid);
    }

    [Fact]
    public void ScoutACastleReadAndDeleteTheReport()
    {
        OnMap();
        MapData alice = Find(md => md.type == eMapType.User && md.mapUser.nickname == "Alice");

        // Too little gold: SpyView sends the player to buy what is missing.
        SetGold(10);
        TapTile(alice, "Secondary/MapOperateView");
        Commands.Click("Secondary/MapOperateView/Frame/Btn_Investigation");
        Assert.Contains("Lab_Name \"(Dragon Riders)Alice\"", Commands.Show());
        Commands.Click("Secondary/SpyView/Center/Bg/Btn_Spy");
        GameFixture.RunUntil(() => Shows("BuyLackPropertyView"));
        UIManager.Instance.HideView("BuyLackPropertyView");

        SetGold(5000);
        Commands.Click("Secondary/SpyView/Center/Bg/Btn_Spy");
        // Both conditions together show the scout was paid for and set out.
        GameFixture.RunUntil(() => Me.GetPropertyValue(eProperty.Gold) < 5000 && Battles.GetQueues().Count == 1);
        BattleData scout = Battles.GetQueues()[0];
        // Counted before the report arrives; the new report is expected at this index, at the end
        // of the list.
        int reports = Battles.SpyInfos.Count;
        GameFixture.RunUntil(() => scout.type == BattleState.Back, 6000);

        UIManager.Instance.HideView("SpyView");
        Commands.Click("Default/MainUIView/Bottom/Btn_Mail");
        Commands.Click("Default/WarInfoView/Top/Tab_Spy");
        GameFixture.RunUntil(() => Battles.SpyInfos.Count > reports);
        string id = Battles.SpyInfos[reports].spy_id;
        // Mail rows are named by their list index.
        Commands.Click("Default/WarInfoView/Center/Grid/Item" + reports);
        string shown = Commands.Show();
        Assert.Contains("Lbl_Title \"Scout report: Alice\"", shown);
        Assert.Contains("Lbl_Win \"Scouting succeeded\"", shown);
        Assert.Contains("Lbl_GoldOwn", shown);

        Commands.Click("Default/ReconInfoDetailView/Bottom/Btn_Delete");
        GameFixture.RunUntil(() => !Battles.SpyInfos.Exists(s => s.spy_id == id));
        Assert.Contains("Default/WarInfoView", Commands.Show());
    }

    [Fact]
    public void CollectFromAFieldWatchTheMarchAndCallTheTroopsBack()
    {
        OnMap();
        // A field with a uid of 0 or less is unheld; a held field carries its holder's uid.
        MapData field = Find(md => md.type == eMapType.Resource && md.mapRes.uid <= 0);

        TapTile(field, "Secondary/MapOperateView");
        Commands.Click("Secondary/MapOperateView/Frame/Btn_Explain");
        Assert.Contains("Label \"" + field.mapRes.resName + "\"", Commands.Show());
        Commands.Click("Pupop/MapResExplainView/Center/Mask");

        TapTile(field, "Secondary/MapOperateView");
        Commands.Click("Secondary/MapOperateView/Frame/Btn_Collect");
        Assert.Contains("Pupop/BattleView", Commands.Show());
        Commands.Type("Pupop/BattleView/Center/Bg/Grid/Army0/Input", "1");
        Commands.Click("Pupop/BattleView/Center/Bg/Btn_March");
        GameFixture.RunUntil(() => Battles.GetQueues().Count == 1);
        BattleData march = Battles.GetQueues()[0];
        // March objects are named by start and end cells, for example Army_50_50-53_47.
        string army = "MapScene/Container/Army_" + Me.posX + "_" + Me.posY + "-" + field.posX + "_" + field.posY;
        GameFixture.RunUntil(() => GameObject.Find(army) != null);
        Assert.NotNull(GameObject.Find("MapScene/Container/Line_" + Me.posX + "_" + Me.posY + "-" + field.posX + "_" + field.posY));

        // On its way: its details, the soldiers asked of the server (2513).
        Commands.Tap(army);
        GameFixture.RunUntil(() => Shows("Btn_Recall"));
        Commands.Click("Secondary/MapOperateView/Frame/Btn_Details");
        GameFixture.RunUntil(() => Shows("TroopsNum \"Troops: 1\""));
        Commands.Click("Pupop/BattleDetailsView/Center/Mask");

        // At the field the troops gather; the field shows them, and they are called back with what they have.
        GameFixture.RunUntil(() => march.type == BattleState.Collect, 6000);
        // The field's map data is replaced, so it is fetched again here and for each tap.
        GameFixture.RunUntil(() => DatabaseManager.MapDatabase.GetMapData(field.posX, field.posY).mapRes.uid == Me.uid);
        TapTile(DatabaseManager.MapDatabase.GetMapData(field.posX, field.posY), "Btn_CollectBack");
        Commands.Click("Secondary/MapOperateView/Frame/Btn_CollectDetails");
        // The collect details show the single soldier sent.
        Assert.Contains("Lab_Num \"1\"", Commands.Show());
        Commands.Click("Pupop/MapResCollectView/Center/Mask");
        TapTile(DatabaseManager.MapDatabase.GetMapData(field.posX, field.posY), "Btn_CollectBack");
        Commands.Click("Secondary/MapOperateView/Frame/Btn_CollectBack");
        GameFixture.RunUntil(() => march.type == BattleState.Back);
        // After being called back, the march leaves the queue and its object leaves the map.
        GameFixture.RunUntil(() => Battles.GetQueues().Count == 0 && GameObject.Find(army) == null, 6000);
    }

    /// <summary>The wounded in the hospital and healed there, as the server's hospital reply tells them.</summary>
    static int Wounded()
    {
        ArmyDatabase army = DatabaseManager.ArmyDatabase;
        army.HaveCuredArmyDict[eArmyType.None] = 0;   // gone once the reply is read
        Client.Instance.ClientSender.HospitalState(0);
        GameFixture.RunUntil(() => !army.HaveCuredArmyDict.ContainsKey(eArmyType.None));
        // The total is the wounded still in the hospital plus those it has healed.
        return army.HurtArmys.Values.Sum(a => a.Number) + army.HaveCuredArmyDict.Values.Sum();
    }

    [Fact]
    public void AnAttackCostsBothSidesTroopsAndItsWoundedComeHomeToTheHospital()
    {
        OnMap();
        MapData alice = Find(md => md.type == eMapType.User && md.mapUser.nickname == "Alice");
        int wounded = Wounded();
        TapTile(alice, "Secondary/MapOperateView");
        Commands.Click("Secondary/MapOperateView/Frame/Btn_Attack");
        Commands.Type("Pupop/BattleView/Center/Bg/Grid/Army0/Input", "1");
        Commands.Click("Pupop/BattleView/Center/Bg/Btn_March");
        GameFixture.RunUntil(() => Battles.GetQueues().Count == 1);
        BattleData march = Battles.GetQueues()[0];
        // The battle is over once the march leaves the battle data.
        GameFixture.RunUntil(() => !Battles.GetBattleDatas().Contains(march), 6000);

        // [sent, dead, wounded, alive] of each side.
        WarInfoData report = DatabaseManager.WarInfoDatabase.ListWarInfo[0];
        List<int> mine = report.AttackerList[0].ArmyStatus, hers = report.DefenderList[0].ArmyStatus;
        // Each side lost troops, either dead or wounded.
        Assert.True(mine[1] + mine[2] > 0 && hers[1] + hers[2] > 0);
        // The hospital gains exactly this side's wounded: 3 before plus 2 wounded gives 5.
        Assert.Equal(wounded + mine[2], Wounded());
    }

    [Fact]
    public void ReadClaimJumpFromAndDeleteAWarReport()
    {
        Home();
        UIManager.Instance.ShowView(WindowName.WarInfoView);
        WarInfoData raid = null;
        // Assigns inside the lambda, so raid holds the first report with a resist reward once one
        // arrives.
        GameFixture.RunUntil(() => (raid = DatabaseManager.WarInfoDatabase.ListWarInfo.Find(r => r.IsResistReward)) != null);
        int item = DatabaseManager.WarInfoDatabase.ListWarInfo.IndexOf(raid);
        Commands.Click("Default/WarInfoView/Center/Grid/Item" + item);
        string table = "Default/WarInfoDetailView/Top/Scroll View/Table/";
        Assert.Contains("Lbl_PlayerName \"Bob\"", Commands.Show());

        int diamonds = Me.GetPropertyValue(eProperty.Currency);
        Commands.Click(table + "WarInfoDetailView_ResistRewardInfo/Btn_GetReward");
        // Claiming adds exactly the report's ResistDamond to the diamonds.
        GameFixture.RunUntil(() => Me.GetPropertyValue(eProperty.Currency) == diamonds + raid.ResistDamond);
        Commands.Click("Default/WarInfoDetailView/Bottom/Btn_WarInfoDetail");
        Assert.Contains("BattleDetail_SoldierInfo", Commands.Show());

        // The attacker's castle position leads to the map, centred there.
        Vector2 bob = raid.AttackerList[0].CastlePos;
        Commands.Click(table + "WarInfoDetailView_PlayerInfo/PlayerInfo1/Lbl_PlayerCastlePos");
        GameFixture.RunUntil(() => Cell((int)bob.x, (int)bob.y) != null);
        // The camera ends exactly on Bob's castle cell.
        Assert.Equal(World((int)bob.x, (int)bob.y), GameMain.instance.SceneCtl.Point);

        Commands.Click("Default/MainUIView/Bottom/Btn_Mail");
        GameFixture.RunUntil(() => DatabaseManager.WarInfoDatabase.ListWarInfo.Exists(r => r.Id == raid.Id));
        // The row is looked up again by Id, because the list is reloaded when the mail reopens.
        Commands.Click("Default/WarInfoView/Center/Grid/Item" + DatabaseManager.WarInfoDatabase.ListWarInfo.FindIndex(r => r.Id == raid.Id));
        Commands.Click("Default/WarInfoDetailView/Bottom/Btn_Delete");
        GameFixture.RunUntil(() => !DatabaseManager.WarInfoDatabase.ListWarInfo.Exists(r => r.Id == raid.Id));
        Assert.Contains("Default/WarInfoView", Commands.Show());
    }

    [Fact]
    public void TheWarSituationCountsDownAMarchComingIn()
    {
        Home();
        UIManager.Instance.ShowView(WindowName.WarInfoView);
        Commands.Click("Default/WarInfoView/Top/Tab_Military");
        // As the 2503 push hands it on: Bob's march, 90 seconds away.
        WarSituationInfo info = new WarSituationInfo { gfbID = "test-sit", last = 90, all = 100 };
        // Nicknames are passed as byte arrays, as in the push data.
        info.attacker.Add(new WarPlayer { nickname = GameUtils.StringToBytes("Bob") });
        info.defencer.Add(new WarPlayer { nickname = GameUtils.StringToBytes(Me.nickName) });
        DatabaseManager.MilitaryDatabase.WarSituationPush(new List<WarSituationInfo> { info });

        GameFixture.RunUntil(() => Shows("Lbl_Title \"Bob is marching on " + Me.nickName + "\""));
        Assert.Contains("Lbl_Time \"00:01:", Commands.Show());
    }

    [Fact]
    public void TheVisibleCellsReachFurtherUpThanDown()
    {
        OnMap();
        // Far from every tile of the world; the query there empties the map's data.
        Message.instance.Send(MsgCMD.MapJumpPos, 100, 100);
        // The castle's data leaving the map shows the query around (100,100) has replaced it.
        GameFixture.RunUntil(() => DatabaseManager.MapDatabase.GetMapData(Me.posX, Me.posY) == null);
        int[][] cells = { new[] { 105, 90 }, new[] { 95, 103 }, new[] { 106, 100 }, new[] { 100, 89 }, new[] { 100, 104 } };
        foreach (int[] c in cells)
        {
            // Each mid is unique for its cell, for example "test10590".
            MapUser user = new MapUser { mid = "test" + c[0] + c[1], uid = 1, nickname = GameUtils.StringToBytes("T"), pos = new Position { x = c[0], y = c[1] }, gid = "", gname = new byte[0] };
            DatabaseManager.MapDatabase.SetMapUser(user, 1);
        }
        // At the starting camera distance (7.5): five columns each side, ten rows up (the far side) and three down.
        Assert.NotNull(Cell(105, 90));
        Assert.NotNull(Cell(95, 103));
        Assert.Null(Cell(106, 100));
        Assert.Null(Cell(100, 89));
        Assert.Null(Cell(100, 104));
    }

    [Fact]
    public void AMarchKeepsItsTimesAsServerTimeAndLeavesTheQueueWhenHome()
    {
        // A new BattleDatabase, so the shared queues stay untouched.
        BattleDatabase db = new BattleDatabase();
        GoForBattleInfo info = new GoForBattleInfo { gfbID = "t1", start = new Position { x = 1, y = 2 }, end = new Position { x = 4, y = 6 }, last = 10, need = 40, attacker = Me.uid, type = (int)BattleState.Battle };
        BattleData data = db.SetBattleData(info);

        // last becomes server time plus the 10 seconds left, checked to one decimal place.
        Assert.Equal(DatabaseManager.SysTime + 10, data.last, 1);
        // need is the march's whole 40 seconds, so it started 30 seconds ago.
        Assert.Equal(data.last - 40, data.startTime);
        // 30 of 40 seconds gone gives a progress of 0.75.
        Assert.Equal(0.75f, MapArmy.Progress(data, data.startTime + 30), 3);
        Assert.Equal(World(4, 6), data.endPos);
        Assert.Single(db.GetQueues());

        // On its way home with no time left it no longer holds a queue; type None drops it.
        info.type = (int)BattleState.Back;
        info.last = 0;
        db.SetBattleData(info);
        // The march stays in the battle data but holds no queue.
        Assert.Empty(db.GetQueues());
        info.type = (int)BattleState.None;
        Assert.Null(db.SetBattleData(info));
        Assert.Empty(db.GetBattleDatas());
    }

    [Fact]
    public void ReportsAreParsedFromThePlayersSide()
    {
        WarInfoDatabase db = new WarInfoDatabase();
        Func<long, WarPlayer> who = uid => new WarPlayer { uid = uid, nickname = new byte[0], pos = new Position(), gcname = new byte[0] };
        WarReport attack = new WarReport { key = "a", type = 1, warTime = 20, fightResult = false, attacker = who(Me.uid), defencer = who(9), add = new ResourceData(), cost = new ResourceData() };
        WarReport defence = new WarReport { key = "d", type = 1, warTime = 10, fightResult = false, attacker = who(9), defencer = who(Me.uid), add = new ResourceData(), cost = new ResourceData() };
        defence.add.finance.Add(new FinanceInfo { type = 100, value = 30 });

        db.RequestWarInfo(new List<WarReport> { attack, defence }, 0);
        // "a" comes first of the two.
        Assert.Equal("a", db.ListWarInfo[0].Id);
        WarInfoData a = db.ListWarInfo[0], d = db.ListWarInfo[1];
        Assert.True(a.IsAttacker);
        // fightResult is the attacker's result: false loses for the player as attacker and wins
        // for the player as defender.
        Assert.False(a.IsWinner);
        Assert.False(a.IsResistReward);
        Assert.False(d.IsAttacker);
        Assert.True(d.IsWinner);
        // The defence report's finance entry of 30 becomes its ResistDamond.
        Assert.Equal(30, d.ResistDamond);

        // A push puts new reports in front.
        WarReport later = new WarReport { key = "c", type = 2, warTime = 30, resource_type = 101, resource_num = 7, attacker = who(Me.uid), defencer = who(Me.uid) };
        db.RequestWarInfo(new List<WarReport> { later }, 1);
        Assert.Equal("c", db.ListWarInfo[0].Id);
        // The collect report carries its resource_num as ResourceCollectionNum.
        Assert.Equal(7, db.ListWarInfo[0].ResourceCollectionNum);

        // A mine that no player held has no defender.
        WarReport mine = new WarReport { key = "m", type = 3, warTime = 40, fightResult = true, attacker = who(Me.uid), add = new ResourceData(), cost = new ResourceData() };
        db.RequestWarInfo(new List<WarReport> { mine }, 1);
        Assert.Equal("m", db.ListWarInfo[0].Id);
        // One attacker and no defencer give an empty defender list.
        Assert.Single(db.ListWarInfo[0].AttackerList);
        Assert.Empty(db.ListWarInfo[0].DefenderList);
    }
}
