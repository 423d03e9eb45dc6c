/*
 * Tests that drive the running game and check both its data in DatabaseManager and the text dump
 * from Commands.Show(). Each step acts through Commands or a game call, then waits with
 * GameFixture.RunUntil, which polls until a condition holds, before asserting. The public static
 * helpers Ready, Shows and Click are reused by RankboardTests and SettingsTests, and Ready has to
 * run before a test touches the HUD.
 */
using System.IO;
using Dragon;
using UnityEngine;
using Xunit;

/// <summary>The city HUD, its red points, the pushes, the debug console and the common pop-ups.</summary>
[Collection("Game")]
public class HudTests
{
    /// <summary>
    /// A getter, so each read goes back to DatabaseManager and sees the new Player after a
    /// re-login.
    /// </summary>
    static Player Me { get { return DatabaseManager.PlayerDatabase.Player; } }

    /// <summary>
    /// A plain substring search over the whole dump, so a match anywhere on screen counts.
    /// </summary>
    public static bool Shows(string text)
    {
        return Commands.Show().Contains(text);
    }

    /// <summary>Logged in, in the built city, with the HUD shown (a Default screen hides the others).</summary>
    public static void Ready()
    {
        // Any state past Login is accepted, and then Home is forced.
        GameFixture.RunUntil(() => GameMain.instance.fsm.State > SceneState.Login);
        GameMain.instance.fsm.State = SceneState.Home;
        // The city is built behind the clouds a little later, and then shows the HUD itself.
        GameFixture.RunUntil(() => GameObject.Find("ScenePos") != null);
        UIManager.Instance.ShowView("MainUIView");
        GameFixture.RunUntil(() => Shows("Default/MainUIView"));
    }

    /// <summary>
    /// Tops up only when short, with debug command "100", which adds the given amount (as the
    /// console test below shows with 50). For example, 30 held and atLeast 100 ends at 130.
    /// </summary>
    public static void Diamonds(int atLeast)
    {
        if (Me.GetPropertyValue(eProperty.Currency) < atLeast)
        {
            Client.Instance.ClientSender.Cmd("100", atLeast.ToString());
            GameFixture.RunUntil(() => Me.GetPropertyValue(eProperty.Currency) >= atLeast);
        }
    }

    /// <summary>
    /// then is any text the dump must contain, such as a view path, before the step counts as done.
    /// </summary>
    public static void Click(string path, string then)
    {
        Commands.Click(path);
        GameFixture.RunUntil(() => Shows(then));
    }

    [Fact]
    public void DebugConsoleAddsDiamondsAndTheHudShowsThem()
    {
        Ready();
        int diamonds = Me.GetPropertyValue(eProperty.Currency);

        // Return opens the debug console, and the test waits for it before typing into it.
        Commands.Run("key Return", System.Console.Out);
        GameFixture.RunUntil(() => DebugCommand.Instance.isShowDebugCmd);
        Commands.Run("type GUI cmd 100 50", System.Console.Out);
        GameFixture.RunUntil(() => Me.GetPropertyValue(eProperty.Currency) == diamonds + 50);

        // After running a command the console has closed by itself.
        Assert.False(DebugCommand.Instance.isShowDebugCmd);
        // The HUD label uses MathUtil.SetDiamondNum, not the raw number.
        Assert.Contains("Lbl_Diamond \"" + MathUtil.SetDiamondNum(diamonds + 50) + "\"", Commands.Show());
    }

    [Fact]
    public void RedPointPushesLightTheHudsMailPoint()
    {
        Ready();
        TrackPointDatabase points = DatabaseManager.TrackPointDatabase;
        int before = points.GetPoint(ePointType.Information);

        // A WarInfo push with status 2 raises the Information count by 2, and the mail button's
        // label shows it a frame later.
        points.RedPointInfoPush(new RedPointInfoPush { type = (int)ePointType.WarInfo, status = 2 });
        GameFixture.RunUntil(() => Commands.FindUI("Default/MainUIView/Bottom/Btn_Mail/Spr_TrackPoint/Label").GetComponent<UILabel>().text == (before + 2).ToString());
        points.RedPointInfoPush(new RedPointInfoPush { type = (int)ePointType.WarInfo, status = -2 });
        // The store updates at once, so no wait is needed before this assert.
        Assert.Equal(before, points.GetPoint(ePointType.Information));

        // The mail point sums war reports, war situation and the information kinds, and stops at 30.
        points.SetPoint(ePointType.Military, 40, 1);
        Assert.Equal(30, points.GetPoint(ePointType.Information));
        // Takes back the 40 added above so later tests start from the earlier count.
        points.SetPoint(ePointType.Military, 40, -1);
    }

    [Fact]
    public void PushIdAndLocalNotificationsGoThroughTheDevice()
    {
        Ready();
        StringWriter log = new StringWriter();
        TextWriter old = EngineHost.Log;
        // Log output is captured, and the finally block puts the old writer back even when the
        // wait times out.
        EngineHost.Log = log;
        try
        {
            // The Android message is comma separated: a kind, then its value.
            GameMain.instance.RecieveAndroidMessage("gcmid,g7-device");
            GameFixture.RunUntil(() => log.ToString().Contains("SendGCMidResponse success"));
        }
        finally { EngineHost.Log = old; }

        EngineHost.SendApplicationPause(true);
        // Pausing schedules local notifications. Exactly three of them must have a sixth field of
        // at most 3.
        Assert.Equal(3, AndroidDevice.Notifications.FindAll(n => (int)n[5] <= 3).Count);
        EngineHost.SendApplicationPause(false);
    }

    [Fact]
    public void DialogGuideAndTipPopUps()
    {
        Ready();
        bool second = false;
        // Buttons A and B; only B has a callback.
        UIManager.Dialog("T", "two buttons", "A", null, "B", () => second = true, false);
        Assert.True(Shows("MsgLab \"two buttons\""));
        // Button1 runs B's callback and closes the dialog.
        Commands.Click("TipAndWraning/DialogView/Center/Button1");
        Assert.True(second);
        Assert.False(Shows("TipAndWraning/DialogView"));

        // The guide's text and the found account's share no notification any more.
        UIManager.Instance.ShowView("FindBindAccountView");
        UIManager.GuideView("a guide tip");
        Assert.True(Shows("MsgLab \"a guide tip\""));
        Click("TipAndWraning/GuideView/Center/Mask", "Default/MainUIView");
        Assert.False(Shows("TipAndWraning/GuideView"));
        UIManager.Instance.HideView("FindBindAccountView");

        UIManager.AlertView("a tip");
        GameFixture.RunUntil(() => Shows("Label \"a tip\""));
        // The tip hides itself. The second argument bounds that wait.
        GameFixture.RunUntil(() => !Shows("TipAndWraning/TipView"), 1000);
    }
}
