/*
 * One test that walks from the HUD to the rankboard by tapping building 9105. It then checks that
 * player ranks are numbered without gaps, praises one other player, and switches to the alliance
 * list. The names it waits for are data sent by the fixture's server.
 */
using System.Linq;
using Dragon;
using UnityEngine;
using Xunit;

/// <summary>The rankboard from the Rank building: the player ranking, a praise, the alliance ranking.</summary>
[Collection("Game")]
public class RankboardTests
{
    const string Board = "Default/RankboardView/";

    [Fact]
    public void RankBuildingShowsBothRanksAndPraises()
    {
        HudTests.Ready();
        // Waits until the scene has finished changing before tapping the building.
        GameFixture.RunUntil(() => !GameMain.instance.SceneCtl.isChange);
        Commands.Tap("ScenePos/Built_inPos/GridPosBuilt_in9105");
        // A player who has not renamed names himself first, then comes back to the board.
        if (DatabaseManager.PlayerDatabase.Player.mflag == 0)
        {
            GameFixture.RunUntil(() => Commands.Show().Contains("Pupop/ThaneChangeNameView"));
            Commands.Type("Pupop/ThaneChangeNameView/Center/Spr_Bg/Inp_Name", "Ranker");
            // Waits for the button's sprite to become bt_lv after typing, before clicking.
            GameFixture.RunUntil(() => HudTests.Shows("Btn_ChangeName <bt_lv>"));
            Commands.Click("Pupop/ThaneChangeNameView/Center/Spr_Bg/Btn_ChangeName");
        }
        GameFixture.RunUntil(() => HudTests.Shows("Default/RankboardView") && HudTests.Shows("Lab_Name \"Alice\""));

        UserRankRes ranks = DatabaseManager.RankboardDatabase.UserRankData;
        // Ranks must run 1, 2, 3 and so on in list order.
        Assert.Equal(Enumerable.Range(1, ranks.users.Count), ranks.users.Select(u => u.rank));
        Assert.Contains("Lab_MyRank \"" + string.Format(LanguageManager.Instance.GetLanguage("RankMyRank"), ranks.rank) + "\"", Commands.Show());

        // The player's own row is excluded.
        RankUser praised = ranks.users.First(u => u.praise == 0 && u.uid != DatabaseManager.PlayerDatabase.Player.uid);
        int given = ranks.prase_num;
        // Finds the row by matching the label text to the nickname turned into a string by
        // BytesToString.
        Transform row = Commands.FindUI(Board + "Center/RankScroll").GetComponentsInChildren<UILabel>()
            .First(l => l.name == "Lab_Name" && l.text == praised.nickname.BytesToString()).transform.parent;
        UICamera.Click(row.Find("Btn_Praise").gameObject);
        // The same RankUser object is updated, so polling it sees the praise.
        GameFixture.RunUntil(() => praised.praise == 1);
        Assert.Equal(given + 1, ranks.prase_num);
        Assert.False(row.Find("Btn_Praise").gameObject.activeSelf);

        Commands.Click(Board + "Top/Btn_Alliance");
        GameFixture.RunUntil(() => Commands.Show().Contains("Lab_Name \"Dragon Riders\""));
        Assert.Contains("Lab_Name \"Iron Wolves\"", Commands.Show());
    }
}
