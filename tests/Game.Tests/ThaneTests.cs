/*
 * UI tests of the player's own profile: renaming, changing the avatar, viewing a lord's detail and
 * the level-up reward. Each checks the shown views through Commands.Show and the player's fields
 * through Me. Rename is shared by the rename test and needs the detail view to be open already.
 * The level-up test changes the level directly and restores the old level and exp in a finally
 * block, so later tests in the collection see the old values.
 */
using Xunit;

/// <summary>The player: detail, rename, avatar, another lord's detail and the level-up reward.</summary>
[Collection("Game")]
public class ThaneTests
{
    const string Name = "Pupop/ThaneChangeNameView/Center/Spr_Bg/";
    /// <summary>
    /// Read on each use, so it always gives the current Player from the database.
    /// </summary>
    static Player Me { get { return DatabaseManager.PlayerDatabase.Player; } }

    static void Rename(string name)
    {
        HudTests.Click("Secondary/ThaneDetailView/Top/Btn_ChangeName", "Pupop/ThaneChangeNameView");
        Commands.Type(Name + "Inp_Name", name);
        // The confirm button is clicked only after its sprite becomes bt_lv; a name that is too
        // short leaves it as bt_hui.
        GameFixture.RunUntil(() => HudTests.Shows("Btn_ChangeName <bt_lv>"));
        Commands.Click(Name + "Btn_ChangeName");
        // Returns only once the new name reaches the player's data.
        GameFixture.RunUntil(() => Me.nickName == name);
    }

    [Fact]
    public void RenameTwiceWithANameTooShort()
    {
        HudTests.Ready();
        HudTests.Click("Default/MainUIView/Top/PlayerInfo", "Secondary/ThaneDetailView");
        HudTests.Click("Secondary/ThaneDetailView/Top/Btn_ChangeName", "Pupop/ThaneChangeNameView");
        // A two-letter name shows the ThaneMsg2 tip and greys the button.
        Commands.Type(Name + "Inp_Name", "ab");
        Assert.Contains("Lab_TipBottom \"" + LanguageManager.Instance.GetLanguage("ThaneMsg2") + "\"", Commands.Show());
        Assert.Contains("Btn_ChangeName <bt_hui>", Commands.Show());
        Commands.Click("Pupop/ThaneChangeNameView/Center/Btn_Bg_Back");

        Rename("G7First");
        GameFixture.RunUntil(() => HudTests.Shows("TitleLabel \"G7First\""));
        HudTests.Diamonds(100);
        // Only the second rename's cost is checked, against the changeNamePrice parameter.
        int diamonds = Me.GetPropertyValue(eProperty.Currency);
        Rename("G7Second");
        Assert.Equal(diamonds - int.Parse(LanguageManager.Instance.GetParameter("changeNamePrice")), Me.GetPropertyValue(eProperty.Currency));
        Assert.Contains("Lbl_Name \"G7Second\"", Commands.Show());
        Assert.Contains("TitleLabel \"G7Second\"", Commands.Show());
    }

    [Fact]
    public void NamesWithPunctuationAreNotLegal()
    {
        Assert.False(Expand.IsLegal("Bad.Name"));
        // Spaces and digits pass; the period makes the name illegal.
        Assert.True(Expand.IsLegal("Good Name 7"));
    }

    [Fact]
    public void ChangeTheAvatar()
    {
        HudTests.Ready();
        HudTests.Diamonds(100);
        int diamonds = Me.GetPropertyValue(eProperty.Currency), price = int.Parse(LanguageManager.Instance.GetParameter("changeIconPrice"));
        HudTests.Click("Default/MainUIView/Top/PlayerInfo", "Secondary/ThaneDetailView");
        HudTests.Click("Secondary/ThaneDetailView/Top/Btn_ChangeIcon", "Pupop/ThaneChangeIconView");
        // Picks whichever of the two icons is not current, so the change is real.
        int icon = Me.icon == 14003 ? 14004 : 14003;
        HudTests.Click("Pupop/ThaneChangeIconView/Center/UIScrollView/UIGrid/" + icon, "Btn_ChangIcon");
        // The price shown on the button must equal the changeIconPrice parameter.
        Assert.Contains("Lab \"" + price + "\"", Commands.Show());
        Commands.Click("Pupop/ThaneChangeIconView/Center/Btn_ChangIcon");
        GameFixture.RunUntil(() => Me.icon == icon);
        Assert.Equal(diamonds - price, Me.GetPropertyValue(eProperty.Currency));
        // The sprite name is head_ plus the icon minus 14000, so 14004 shows head_4.
        Assert.Contains("Spr_Icon <head_" + (icon - 14000) + ">", Commands.Show());
    }

    [Fact]
    public void AnotherLordsDetail()
    {
        HudTests.Ready();
        // Querying the player's own uid gives a detail view whose expected values are known.
        Client.Instance.ClientSender.SendQueryLordInfo(Me.uid);
        GameFixture.RunUntil(() => HudTests.Shows("Secondary/OtherThaneDetailView"));
        Assert.Contains("TitleLabel \"" + Me.nickName + "\"", Commands.Show());
        // Shows current exp over the exp needed by the current level's config row.
        Assert.Contains("Lab_ShowEXP \"" + Me.exp + "/" + DatabaseManager.PlayerDatabase.GetCurrentPlayExpCfg().exp + "\"", Commands.Show());
    }

    [Fact]
    public void ALevelRiseShowsTheRewardsOfTheLevelLeft()
    {
        HudTests.Ready();
        int level = Me.level, exp = Me.exp;
        // The config row is read before the level changes, so its rewards are those of the level
        // left.
        PlayerExpConfig row = DatabaseManager.PlayerDatabase.GetCurrentPlayExpCfg();
        DatabaseManager.PlayerDatabase.SetLevelExp(level + 1, 0);
        try
        {
            // Checked without waiting, so the reward view must be open as soon as SetLevelExp
            // returns.
            Assert.True(HudTests.Shows("TipAndWraning/ThaneLevelUpRewardView"));
            foreach (var reward in row.rewards.Values)
            {
                Assert.Contains("Lab_Name \"" + LanguageManager.Instance.GetPropertyName(reward[1]) + "\"", Commands.Show());
                Assert.Contains("Lab_Num \"" + reward[2] + "\"", Commands.Show());
            }
            Commands.Click("TipAndWraning/ThaneLevelUpRewardView/Center/Btn_firm");
            // Confirming closes the reward view.
            Assert.False(HudTests.Shows("ThaneLevelUpRewardView"));
        }
        finally { DatabaseManager.PlayerDatabase.SetLevelExp(level, exp); }
    }
}
