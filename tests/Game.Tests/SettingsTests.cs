/*
 * Tests for the settings and account screens, opened from the HUD through PlayerInfo and then
 * Btn_Set. They cover the music switch, server time, a language change with re-login, language
 * fallback, Facebook bind and unbind, and a new game with a switch back.
 * FacebookSignIn.SignedInUserId decides whether sign-in succeeds, and finally blocks reset it and
 * the language.
 */
using UnityEngine;
using Xunit;

/// <summary>Settings and account: sound, server time, language, Facebook bind and unbind.</summary>
[Collection("Game")]
public class SettingsTests
{
    const string Top = "Default/AccountSettingsView/Top/";
    const string Detail = "Default/AccountDetailsSetting/Top/Spr_Binding/Btn_BingdingAccount";

    /// <summary>
    /// Each step waits for the next view before going on.
    /// </summary>
    static void OpenSettings()
    {
        HudTests.Ready();
        HudTests.Click("Default/MainUIView/Top/PlayerInfo", "Secondary/ThaneDetailView");
        HudTests.Click("Secondary/ThaneDetailView/Top/Btn_Set", "Default/AccountSettingsView");
    }

    static string Text(string key)
    {
        return LanguageManager.Instance.GetLanguage(key);
    }

    [Fact]
    public void MusicSwitchAndServerTime()
    {
        OpenSettings();
        bool music = SoundManager.instance.IsMusic;
        // Toggled twice, so music ends as it started.
        Commands.Click(Top + "Spr_bar1/Btn_Music");
        Assert.Equal(!music, SoundManager.instance.IsMusic);
        Assert.Contains("Spr_Music <" + (music ? "off" : "on") + ">", Commands.Show());
        // The dump lists "playing: Music" only while music is on.
        Assert.Equal(!music, Commands.Show().Contains("playing: Music"));
        Commands.Click(Top + "Spr_bar1/Btn_Music");
        // A stored 0 means music is on.
        Assert.Equal(music, PlayerPrefs.GetInt("music") == 0);

        // The server time label begins with a date such as 2000-01-31 and a space.
        GameFixture.RunUntil(() => System.Text.RegularExpressions.Regex.IsMatch(Commands.Show(), "Lab_ServerTime \"\\d{4}-\\d\\d-\\d\\d "));
    }

    [Fact]
    public void ChangingTheLanguageLogsInAgainInTheOtherLanguage()
    {
        // The other language is CN when the current one is EN, and EN otherwise.
        string before = LanguageManager.Instance.language, other = before == "EN" ? "CN" : "EN";
        try
        {
            OpenSettings();
            HudTests.Click(Top + "Spr_bar3/Btn_ChangeLanguage", "Secondary/ChangeLanguageView");
            HudTests.Click("Secondary/ChangeLanguageView/Top/" + (other == "CN" ? "Btn_Chinese" : "Btn_English"), "TipAndWraning/DialogView");
            // Button0 confirms, and the language switches before the re-login.
            Commands.Click("TipAndWraning/DialogView/Center/Button0");
            Assert.Equal(other, LanguageManager.Instance.language);
            GameFixture.LoggedIn();
            HudTests.Ready();
            // The task title must appear in the new language.
            HudTests.Click("Default/MainUIView/Bottom/Btn_Task", "Label_Title \"" + (other == "CN" ? "任务" : "Quests") + "\"");
        }
        finally
        {
            // Runs even if a step failed, so later tests get the old language and a fresh login.
            LanguageManager.Instance.ChangeLanguage(before);
            GameMain.instance.connectLogic.ReLogin();
            GameFixture.LoggedIn();
        }
    }

    [Fact]
    public void LanguageLookupFallsBackToTheKey()
    {
        // A missing key comes back as the key itself, while a real key is translated.
        Assert.Equal("NO_SUCH_KEY_G7", Text("NO_SUCH_KEY_G7"));
        Assert.NotEqual("SETTING_TITLE", Text("SETTING_TITLE"));
    }

    [Fact]
    public void BindThenUnbindFacebook()
    {
        OpenSettings();
        HudTests.Click(Top + "Spr_bar5/Btn_Account", "Default/AccountDetailsSetting");
        // With no signed-in id, binding fails and shows FB_LOGIN_FAILED.
        FacebookSignIn.SignedInUserId = null;
        Commands.Click(Detail);
        GameFixture.RunUntil(() => HudTests.Shows(Text("FB_LOGIN_FAILED")));
        try
        {
            FacebookSignIn.SignedInUserId = "fb-g7";
            Commands.Click(Detail);
            GameFixture.RunUntil(() => DatabaseManager.PlayerDatabase.IsAccountBind());
            // Once bound, the button switches to the bt_hong sprite and the unbind label. The
            // newline and spaces match the dump's indentation.
            GameFixture.RunUntil(() => HudTests.Shows("Btn_BingdingAccount <bt_hong>\n        Label \"" + Text("ACCOUNT_SETTING_DISBIND") + "\""));
            Commands.Click(Detail);
            GameFixture.RunUntil(() => !DatabaseManager.PlayerDatabase.IsAccountBind());
            GameFixture.RunUntil(() => HudTests.Shows(Text("ACCOUNT_SETTING_BIND_FB")));
        }
        finally { FacebookSignIn.SignedInUserId = null; }
    }

    [Fact]
    public void BoundAccountStartsANewGameThenSwitchesBackToIt()
    {
        OpenSettings();
        HudTests.Click(Top + "Spr_bar5/Btn_Account", "Default/AccountDetailsSetting");
        long uid = DatabaseManager.PlayerDatabase.Player.uid;
        try
        {
            // The account is bound first so the switch back can find it.
            FacebookSignIn.SignedInUserId = "fb-g10";
            Commands.Click(Detail);
            GameFixture.RunUntil(() => DatabaseManager.PlayerDatabase.IsAccountBind());
            HudTests.Click("Default/AccountDetailsSetting/Top/Spr_bar2/Btn_NewGame", Text("NEW_GAME_WARNING_OK"));
            Commands.Click("TipAndWraning/DialogView/Center/Button0");
            // Starting a new game may pass through Login or only change the uid, so either ends
            // the wait.
            GameFixture.RunUntil(() => GameMain.instance.fsm.State == SceneState.Login || DatabaseManager.PlayerDatabase.Player.uid != uid);
            HudTests.Ready();
            Assert.NotEqual(uid, DatabaseManager.PlayerDatabase.Player.uid);
            OpenSettings();
            // The new game's account is not bound.
            GameFixture.RunUntil(() => !DatabaseManager.PlayerDatabase.IsAccountBind());
            HudTests.Click(Top + "Spr_bar5/Btn_Account", "Default/AccountDetailsSetting");
            HudTests.Click("Default/AccountDetailsSetting/Top/Btn_SwichAccount", Text("SWICH_ACCOUNT_UNBINGD_WARNING"));
            Commands.Click("TipAndWraning/DialogView/Center/Button0");
            GameFixture.RunUntil(() => HudTests.Shows("TipAndWraning/FindBindAccountView"));
            // Button0 of the found account view logs back into the bound account, which the uid
            // check confirms.
            Commands.Click("TipAndWraning/FindBindAccountView/Center/Button0");
            GameFixture.RunUntil(() => DatabaseManager.PlayerDatabase.Player.uid == uid);
        }
        finally { FacebookSignIn.SignedInUserId = null; }
    }
}
