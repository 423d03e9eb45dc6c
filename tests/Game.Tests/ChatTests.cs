using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Chat: lines sent in the world and alliance channels come back and show, the channel is kept as the lock,
/// and a coordinate in a line jumps to the map.</summary>
[Collection("Game")]
public class ChatTests
{
    const string Chat = "Default/ChatView/";
    static ChatDatabase Db { get { return DatabaseManager.ChatDatabase; } }

    static void Send(ChatType type, string text)
    {
        int count = Db.GetChatData(type).Count;
        Commands.Type(Chat + "Bottom/ChatInput/Input", text);
        GameFixture.RunUntil(() => Db.GetChatData(type).Count == count + 1);
        Assert.Contains("Msg \"" + text + "\"", Commands.Show());
    }

    /// <summary>The home city, in an alliance (the stand-in's open one joined if none), the chat opened.</summary>
    static Player OpenChat()
    {
        HudTests.Ready();
        Player me = DatabaseManager.PlayerDatabase.Player;
        if (string.IsNullOrEmpty(me.allianceId))
        {
            // Joins the stand-in's open alliance.
            HudTests.Click("Default/MainUIView/Bottom/Btn_Alliance", "Dragon Riders");
            UICamera.Click(Commands.FindUI("Default/JoinAllianceView/Top/ScrollView/Grid").GetComponentsInChildren<UILabel>()
                .First(l => l.text.Contains("Dragon Riders")).transform.parent.gameObject);
            HudTests.Click("Default/AllianceView/Bottom/Other/Btn_Apply", "Btn_Manage");
            HudTests.Ready();
        }
        HudTests.Click("Default/MainUIView/Bottom/Btn_Chat", "Default/ChatView");
        return me;
    }

    [Fact]
    public void LinesOfBothChannelsShowAndACoordinateJumpsToTheMap()
    {
        Player me = OpenChat();

        Commands.Click(Chat + "Top/Btn_World");
        GameFixture.RunUntil(() => Db.LockType == ChatType.World);
        Send(ChatType.World, "hello world");
        Send(ChatType.World, "see [url=MapPos:12,34]12,34[/url]");

        Commands.Click(Chat + "Top/Btn_Alliance");
        GameFixture.RunUntil(() => Db.LockType == ChatType.Alliance);
        Assert.Contains("Title \"" + me.allianceName + "\"", Commands.Show());
        Send(ChatType.Alliance, "hi alliance");
        Send(ChatType.Alliance, "second line");
        Assert.DoesNotContain("hello world", Commands.Show());

        // A world line that comes while the alliance channel shows is kept, not shown.
        Client.Instance.ClientSender.SendChat(ChatType.World, "unseen");
        GameFixture.RunUntil(() => Db.GetChatData(ChatType.World).Last().message == "unseen");
        Assert.DoesNotContain("unseen", Commands.Show());

        Commands.Click(Chat + "Top/Btn_World");
        GameFixture.RunUntil(() => Commands.Show().Contains("unseen"));
        Transform link = Commands.FindUI(Chat + "Top/ChatScroll").GetComponentsInChildren<UILabel>()
            .First(l => l.name == "Msg" && l.text.Contains("MapPos")).transform;
        UICamera.Click(link.gameObject);
        // On the map, the city left (destroyed at the end of a frame) before the next test goes home.
        GameFixture.RunUntil(() => GameMain.instance.fsm.State == SceneState.Map && GameObject.Find("ScenePos") == null);
        HudTests.Ready();
    }

    [Fact]
    public void TheChosenChannelOpensAgainAfterLoggingIn()
    {
        Player me = OpenChat();
        Commands.Click(Chat + "Top/Btn_World");
        Commands.Click(Chat + "Top/Btn_Alliance");
        // The line's reply comes after the lock's (2808).
        Send(ChatType.Alliance, "locked");
        Db.nowType = ChatType.World;   // as the game starts

        GameMain.instance.connectLogic.ReLogin();
        GameFixture.LoggedIn();
        HudTests.Ready();
        HudTests.Click("Default/MainUIView/Bottom/Btn_Chat", "Title \"" + me.allianceName + "\"");
    }
}
