/*
 * Plays the alliance screens end to end on the shared game. Each test first brings the player to a
 * known state: NoAlliance leaves any alliance and opens the join screen from the HUD, and
 * OwnAlliance builds on it by creating an alliance under a fresh name. The tests then click and
 * type into view paths and wait with GameFixture.RunUntil until the shown dump or AllianceDatabase
 * and the player record change. Some tests hand serialized pushes or lists straight to a
 * ClientReceiver, so the views react as they would to a server message. State a test leaves
 * behind, such as membership or the castle's config, is reset by the next test's setup or restored
 * in a finally.
 */
using System.Linq;
using Dragon;
using Xunit;

/// <summary>The alliance: find, create and join, its page and news, management, recruiting, invitations, help and
/// the donation rank, played from the HUD's alliance button on the server stand-in.</summary>
[Collection("Game")]
public class AllianceTests
{
    /// <summary>
    /// View path prefixes: a child is reached by appending its relative path, as in Join +
    /// "Bottom/Btn_Create".
    /// </summary>
    const string Join = "Default/JoinAllianceView/";
    const string Page = "Default/AllianceView/";
    const string Manage = "Default/AllianceManageView/";
    /// <summary>
    /// Each use reads the database again from DatabaseManager instead of keeping a copy of the
    /// reference.
    /// </summary>
    static AllianceDatabase Db { get { return DatabaseManager.AllianceDatabase; } }
    static Player Me { get { return DatabaseManager.PlayerDatabase.Player; } }
    /// <summary>
    /// Counter for OwnAlliance's names: each call takes the next letter, giving Banda, Bandb and so
    /// on, so alliances created in one run get distinct names.
    /// </summary>
    static int names;

    /// <summary>
    /// Resolves a language key to the text the game shows, so assertions match the language table
    /// instead of a literal.
    /// </summary>
    static string Text(string key) { return LanguageManager.Instance.GetLanguage(key); }

    /// <summary>The create button the castle's level shows: free from freeBuildGuildCastleLevel.</summary>
    static string CreateButton()
    {
        // If getFreeCreateLimit returned 3, a castle at level 3 or more would click Btn_FreeCreate
        // and a castle at level 2 would click Btn_Create.
        bool free = DatabaseManager.BuildingDatabase.CastleBuilding.Level >= Db.getFreeCreateLimit();
        return "Pupop/CreateAllianceView/Top/Frame/" + (free ? "Btn_FreeCreate" : "Btn_Create");
    }

    /// <summary>The shown lines of one row: from its name to the next row of the same kind.</summary>
    static string Row(string shown, string name, string kind)
    {
        // Cuts the dump just after the first occurrence of name, then at the next kind. For
        // example, shown "Member_1 Btn_Replace Member_2 Btn_Kick" with name "Member_1" and kind
        // "Member_" gives " Btn_Replace ".
        string row = shown.Substring(shown.IndexOf(name) + name.Length);
        int next = row.IndexOf(kind);
        // With no later row of that kind, the rest of the dump is kept, so the last row also takes
        // in whatever follows it.
        return next < 0 ? row : row.Substring(0, next);
    }

    /// <summary>The HUD with the player out of any alliance, then the join screen.</summary>
    static void NoAlliance()
    {
        // Brings the HUD up first so the alliance button clicked below is on screen.
        HudTests.Ready();
        // Only a player who is in an alliance quits. The wait on allianceId makes sure the
        // server's answer has been applied before the HUD button is clicked.
        if (!string.IsNullOrEmpty(Me.allianceId))
        {
            Client.Instance.ClientSender.QuitAlliance(Me.uid);
            GameFixture.RunUntil(() => string.IsNullOrEmpty(Me.allianceId));
        }
        // The second argument is the text expected on screen after the click, here the first row
        // of the join list.
        HudTests.Click("Default/MainUIView/Bottom/Btn_Alliance", "Alliance1");
    }

    /// <summary>An alliance the player has just created, so he leads it; its page is shown.</summary>
    static string OwnAlliance()
    {
        NoAlliance();
        // Gives the player 1000 diamonds so a paid create can go through when the castle is below
        // the free level.
        HudTests.Diamonds(1000);
        string name = "Band" + (char)('a' + names++);
        HudTests.Click(Join + "Bottom/Btn_Create", "Pupop/CreateAllianceView");
        Commands.Type("Pupop/CreateAllianceView/Top/Frame/Input_Name", name);
        // CreateButton is evaluated after typing, from the castle's level at that moment.
        Commands.Click(CreateButton());
        // The page shows the tag, the first three letters upper-cased, before the name: "Bandc"
        // shows as "[BAN]Bandc". The wait also needs Btn_Manage, which the page of the player's
        // own alliance offers.
        GameFixture.RunUntil(() => HudTests.Shows("Btn_Manage") && HudTests.Shows("\"[" + name.Substring(0, 3).ToUpper() + "]" + name + "\""));
        return name;
    }

    [Fact]
    public void FindAnotherAllianceApplyAndCreateOne()
    {
        NoAlliance();
        Commands.Type(Join + "Top/SearchInput", "wolves");
        Commands.Click(Join + "Top/SearchInput/Btn_Agree");
        // The found alliances take the recommended ones' place.
        GameFixture.RunUntil(() => HudTests.Shows("Lab_Name \"[IRW]Iron Wolves\"") && !HudTests.Shows("Dragon Riders"));
        // The first found row opens that alliance's page, which offers Btn_Apply to a player who
        // is not a member.
        HudTests.Click(Join + "Top/ScrollView/Grid/Alliance1", "Btn_Apply");
        Commands.Click(Page + "Bottom/Other/Btn_Apply");
        // Applying replaces the apply button with an Applied mark. The player does not become a
        // member here; the check of have_or_not further down still finds him outside any alliance.
        GameFixture.RunUntil(() => HudTests.Shows("Applied") && !HudTests.Shows("Btn_Apply"));
        HudTests.Click(Page + "Top/TitleInfo/Btn_Back", "Default/JoinAllianceView");

        // A name under three letters is refused by the form, with the code's own message.
        HudTests.Click(Join + "Bottom/Btn_Create", "Pupop/CreateAllianceView");
        Commands.Type("Pupop/CreateAllianceView/Top/Frame/Input_Name", "ab");
        Commands.Click(CreateButton());
        GameFixture.RunUntil(() => HudTests.Shows(Text("ALLIANCE_CREATE_ERROR_5")));
        // have_or_not stays false after the refused create.
        Assert.False(Db.MyAllianceData.have_or_not);

        string name = OwnAlliance();
        Assert.True(Db.MyAllianceData.have_or_not);
        Assert.Equal(name, Me.allianceName);
        // The creator becomes the leader; the position is compared as the int value of
        // eAllianceStatus.Leader.
        Assert.Equal((int)eAllianceStatus.Leader, Db.getMyAlliancePosition());
    }

    [Fact]
    public void CreatePriceFollowsTheCastleLevel()
    {
        NoAlliance();
        BuildingData castle = DatabaseManager.BuildingDatabase.CastleBuilding;
        // The original config is kept so the finally can put it back, since later tests share this
        // castle.
        BuildingConfig level = castle.config;
        try
        {
            // Configs 101 and 103 are taken from the building table. Each round checks whichever
            // price case the castle's level falls into, so the test passes whether each level is
            // free or paid.
            foreach (int id in new[] { 101, 103 })
            {
                // Swapping the castle's config is how this test changes the level the create view
                // reads, without any server round trip.
                castle.config = DatabaseManager.BuildingDatabase.GetBuildingConfig(id);
                HudTests.Click(Join + "Bottom/Btn_Create", "Pupop/CreateAllianceView");
                string shown = Commands.Show();
                bool free = castle.Level >= Db.getFreeCreateLimit();
                // Exactly one case shows: the free button when the level reaches the limit,
                // otherwise the price label. For example, Lab_Need "500" appears if
                // getCreateConsum returned 500.
                Assert.Equal(free, shown.Contains("Btn_FreeCreate"));
                Assert.Equal(!free, shown.Contains("Lab_Need \"" + Db.getCreateConsum() + "\""));
                // Clicking the mask closes the popup, so the next round opens a fresh one.
                Commands.Click("Pupop/CreateAllianceView/Center/Mask");
            }
        }
        finally
        {
            castle.config = level;
        }
    }

    [Fact]
    public void PageShowsTheNewsAndItsPush()
    {
        OwnAlliance();
        // Creating an alliance posts a join news line for the creator. Waiting for it makes sure
        // the news list has loaded before the push below adds to it.
        GameFixture.RunUntil(() => HudTests.Shows("\"" + Me.nickName + " joined the alliance.\""));
        AllianceNewsInfo apply = new AllianceNewsInfo { new_type = AllianceView.NEWS_APPLY, a_uid = 77, a_name = GameUtils.StringToBytes("Zed"), allianceid = Me.allianceId };
        // The push is serialized and handed to the receiver with its message id, so parsing and
        // the view update run as they would for a push from the socket.
        new ClientReceiver(Client.Instance).ReciveAllianceNewsPush(2019, UnitySocket.Serialize(new AllianceNewsPush { one_news = apply }));
        string news = Commands.Show();
        Assert.Contains("\"Zed asks to join the alliance.\"", news);
        // An apply news line offers the leader an agree button.
        Assert.Contains("Btn_Agree", news);
    }

    [Fact]
    public void LeaderChangesDeclarationFlagAndLanguage()
    {
        OwnAlliance();
        HudTests.Click(Page + "Bottom/Mine/Btn_Manage", "Btn_Declar");
        HudTests.Click(Manage + "Center/Setting/Btn_Declar", "Default/ModifyDeclarationView");
        Commands.Type("Default/ModifyDeclarationView/Top/Input_Info", "We ride at dawn");
        Commands.Click("Default/ModifyDeclarationView/Top/Btn_OK");
        // Waits on the database rather than the screen: the declaration is stored as bytes and
        // compared after BytesToString.
        GameFixture.RunUntil(() => Db.MyAllianceData.info.declaration.BytesToString() == "We ride at dawn");

        int diamonds = Me.GetPropertyValue(eProperty.Currency);
        HudTests.Click(Manage + "Center/Setting/Btn_Flag", "Secondary/AllianceModifyFlagView");
        // FlagItem2 is the second flag in the grid. Buying it is expected to show Flag <102> and
        // to cost 100 diamonds, measured from the count read before the click.
        Commands.Click("Secondary/AllianceModifyFlagView/Center/ScrowView/Grid/FlagItem2/Btn_Buy");
        GameFixture.RunUntil(() => HudTests.Shows("Flag <102>"));
        Assert.Equal(diamonds - 100, Me.GetPropertyValue(eProperty.Currency));

        HudTests.Click(Manage + "Center/Setting/Btn_Language", "Secondary/ModifyLanguageView");
        // Language_1 is the grid's second entry; the label is then expected to read "Chinese".
        Commands.Click("Secondary/ModifyLanguageView/Center/Grid/Language_1");
        GameFixture.RunUntil(() => HudTests.Shows("Lab_Language \"Chinese\""));
        Commands.Click("Secondary/ModifyLanguageView/Center/TitleInfo/Btn_Back");
        HudTests.Click(Manage + "Top/TitleInfo/Btn_Back", "Default/AllianceView");
        // Back on the page, the declaration set at the start shows in Lab_Declar.
        Assert.Contains("Lab_Declar \"We ride at dawn\"", Commands.Show());
    }

    [Fact]
    public void RenameTheAllianceForThePriceTheViewAsksAndNotWithoutIt()
    {
        OwnAlliance();
        // 200 diamonds is the rename price the test expects; after the rename, the balance must
        // drop by exactly that amount.
        HudTests.Diamonds(200);
        int diamonds = Me.GetPropertyValue(eProperty.Currency);
        HudTests.Click(Page + "Bottom/Mine/Btn_Manage", "Btn_Name");
        HudTests.Click(Manage + "Center/Setting/Btn_Name", "Default/ModifyDeclarationView");
        Commands.Type("Default/ModifyDeclarationView/Top/Input_Info", "Renamed");
        Commands.Click("Default/ModifyDeclarationView/Top/Btn_Modify");
        GameFixture.RunUntil(() => Me.allianceName == "Renamed");
        Assert.Equal(diamonds - 200, Me.GetPropertyValue(eProperty.Currency));

        // Short of the price the server refuses what the view would not send; the next reply finds the short name kept.
        Client.Instance.ClientSender.Cmd("100", (199 - Me.GetPropertyValue(eProperty.Currency)).ToString());
        // The short-name request goes straight through the sender, so the view's own price check
        // is skipped.
        Client.Instance.ClientSender.AllianceModifyShortName("QQQ");
        Client.Instance.ClientSender.Cmd("100", "1");
        GameFixture.RunUntil(() => Me.GetPropertyValue(eProperty.Currency) == 200);
        Assert.NotEqual("QQQ", Db.MyAllianceData.info.short_name.BytesToString());
    }

    [Fact]
    public void MemberRightsFollowTheRank()
    {
        OwnAlliance();
        // The leader's manage view shows the setting buttons, Btn_Flag among them; the member case
        // below must not show them.
        HudTests.Click(Page + "Bottom/Mine/Btn_Manage", "Btn_Flag");

        // A plain member of Alice's open alliance changes no setting and may only take the leader's place.
        NoAlliance();
        // The player left his own alliance through NoAlliance above, so he can apply to the open
        // alliance he finds by search.
        Commands.Type(Join + "Top/SearchInput", "Dragon Riders");
        Commands.Click(Join + "Top/SearchInput/Btn_Agree");
        GameFixture.RunUntil(() => HudTests.Shows("[DRG]"));
        HudTests.Click(Join + "Top/ScrollView/Grid/Alliance1", "Btn_Apply");
        Commands.Click(Page + "Bottom/Other/Btn_Apply");
        // The open alliance takes the applicant at once, so the wait is on the Member position and
        // on the manage button of his new page.
        GameFixture.RunUntil(() => Db.getMyAlliancePosition() == (int)eAllianceStatus.Member && HudTests.Shows("Btn_Manage"));
        HudTests.Click(Page + "Bottom/Mine/Btn_Manage", "Default/AllianceManageView");
        string shown = Commands.Show();
        Assert.DoesNotContain("Setting", shown);
        // The leader is found by his position among the member records; his uid names his row,
        // Member_<uid>.
        long alice = Db.MyAllianceData.info.member_info.First(m => m.position == (int)eAllianceStatus.Leader).uid;
        // Row cuts at the next Member_ entry, so each check sees one member's buttons: Btn_Replace
        // on the leader's row and none on the player's own row.
        Assert.Contains("Btn_Replace", Row(shown, "Member_" + alice, "Member_"));
        Assert.DoesNotContain("Btn_Kick", shown);
        Assert.DoesNotContain("Btn_Replace", Row(shown, "Member_" + Me.uid, "Member_"));
    }

    [Fact]
    public void LeaderInvitesAndSearchesPlayers()
    {
        OwnAlliance();
        HudTests.Click(Page + "Bottom/Mine/Btn_Invite", "Invite_");
        // The first line of the dump that starts with Invite_ names the row to click; that name is
        // used both in the path and to find the row again.
        string row = Commands.Show().Split('\n').Select(l => l.Trim()).First(l => l.StartsWith("Invite_"));
        Commands.Click("Default/AllianceInviteView/Center/ScrollView/Grid/" + row + "/BtnInvite");
        // Success needs both the tip text and the invited row with its BtnInvite gone.
        GameFixture.RunUntil(() => HudTests.Shows(Text("INVITE_USER_SUCCESS")) && !Row(Commands.Show(), row, "Invite_").Contains("BtnInvite"));

        HudTests.Click("Default/AllianceInviteView/Top/TitleInfo/Btn_Back", "Default/AllianceView");
        HudTests.Click(Page + "Bottom/Mine/Btn_Manage", "Default/AllianceManageView");
        HudTests.Click(Manage + "Center/Setting/Btn_AddMember", "Player_");
        Commands.Type("Secondary/AddAllianceMemberView/Center/SearchInput", "Nobody");
        Commands.Click("Secondary/AddAllianceMemberView/Center/SearchInput/Btn_Agree");
        // A name that matches no player shows the text Text resolves for this key; a known name
        // shows that player's row.
        GameFixture.RunUntil(() => HudTests.Shows(Text("2202102")));
        Commands.Type("Secondary/AddAllianceMemberView/Center/SearchInput", "Alice");
        Commands.Click("Secondary/AddAllianceMemberView/Center/SearchInput/Btn_Agree");
        GameFixture.RunUntil(() => HudTests.Shows("Lab_Name \"Alice\""));
    }

    [Fact]
    public void InvitationAcceptedJoinsTheAlliance()
    {
        NoAlliance();
        // ShowView brings the main HUD back directly, since NoAlliance left the join screen open,
        // so the mail button can be clicked.
        UIManager.Instance.ShowView(WindowName.MainUIView);
        Commands.Click("Default/MainUIView/Bottom/Btn_Mail");
        Commands.Click("Default/WarInfoView/Top/Tab_Invite");
        GameFixture.RunUntil(() => HudTests.Shows("Lab_Name \"Iron Wolves\""));
        // One alliance-invite track point is counted while the invitation is listed.
        Assert.Equal(1, DatabaseManager.TrackPointDatabase.GetPoint(ePointType.AllianceInvite));
        Commands.Click("Secondary/InfoAlliInviteView/Center/ScrollView/Grid/Invite1/Btn_Accept");
        // Accepting joins Iron Wolves and closes the invitations view, so its path is gone from
        // the dump.
        GameFixture.RunUntil(() => HudTests.Shows("\"[IRW]Iron Wolves\"") && HudTests.Shows("Btn_Manage"));
        Assert.DoesNotContain("InfoAlliInviteView", Commands.Show());
    }

    [Fact]
    public void AskHelpAndSeeWhoMayBeHelped()
    {
        OwnAlliance();
        BuildingDatabase build = DatabaseManager.BuildingDatabase;
        // Any build already queued is finished for free first; otherwise the wait for buildQueue
        // below would pass without this test's sawmill.
        if (build.buildQueue != null)
        {
            build.ReqsBuildFree(build.GetBuilding(build.buildQueue.areaID));
            GameFixture.RunUntil(() => build.buildQueue == null);
        }
        // Waits until gold is at least 10000 before the sawmill is built.
        Client.Instance.ClientSender.Cmd("101", "10000", "102", "10000");
        GameFixture.RunUntil(() => Me.GetPropertyValue(eProperty.Gold) >= 10000);
        // Counts down from 9335 to the highest plot without a building, as HomeCityTests.EmptyPlot
        // does.
        int plot = 9335;
        while (build.HasBuilding(plot))
            plot--;
        build.ReqsBuildRef(BuildRequestCommand.Build, plot, build.GetBuildingConfig(eBuildingType.Sawmill));
        GameFixture.RunUntil(() => build.buildQueue != null);

        HudTests.Click(Page + "Bottom/Mine/Btn_Help", "Default/AllianceHelpView");
        Commands.Click("Default/AllianceHelpView/Bottom/Btn_Ask");
        GameFixture.RunUntil(() => HudTests.Shows(Text("ALLIANCE_REQUEST_HELP_SUCCESS")));
        // The build just asked for on this plot is not one the player may help with himself.
        Assert.False(Db.IsHelp((int)eAllianceHelpType.Build, plot));

        // The list offers help on the others' requests only.
        GetAllianceHelpListResponse list = new GetAllianceHelpListResponse();
        // Two requests: one from Zed with uid 77, and one with the player's own uid and name. They
        // are expected as rows Help1 and Help2, in the list's order.
        list.help_info.Add(new AllianceHelpInfo { hid = "h1", uid = 77, name = GameUtils.StringToBytes("Zed"), help_type = 1, bid = 202, help_level = 2 });
        list.help_info.Add(new AllianceHelpInfo { hid = "h2", uid = Me.uid, name = GameUtils.StringToBytes(Me.nickName), help_type = 1, bid = 202, help_level = 2 });
        new ClientReceiver(Client.Instance).ReciveAllianceHelpList(2031, UnitySocket.Serialize(list));
        string shown = Commands.Show();
        Assert.Contains("Btn_Help", Row(shown, "Help1", "Help2"));
        // The last row is cut at the view's Bottom part, since no Help3 follows it.
        Assert.DoesNotContain("Btn_Help", Row(shown, "Help2", "Bottom"));
        // The sawmill is finished for free so no job stays queued for the next test.
        build.ReqsBuildFree(build.GetBuilding(plot));
        GameFixture.RunUntil(() => build.buildQueue == null);
    }

    [Fact]
    public void DonationRankListsTheMembers()
    {
        OwnAlliance();
        HudTests.Click(Page + "Bottom/Mine/Btn_Donate", "Default/AllianceDonateRankView");
        GameFixture.RunUntil(() => HudTests.Shows("Lab_Name \"" + Me.nickName + "\""));
        // A new alliance has only its creator, so his name and rank 1 are expected.
        Assert.Contains("Lab_Rank \"1\"", Commands.Show());
    }
}
