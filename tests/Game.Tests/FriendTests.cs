using System.Linq;
using Xunit;

/// <summary>Friends: a player found by name is added, a request is accepted, the friends are sought by name and
/// one is deleted.</summary>
[Collection("Game")]
public class FriendTests
{
    const string Friend = "Default/FriendView/";
    const string Seek = "Pupop/SeekFriendView/";
    const string SeekView = "Pupop/SeekFriendView";
    static FriendDatabase Db { get { return DatabaseManager.FriendDatabase; } }

    static bool IsFriend(string name)
    {
        return Db.GetFriendList().Any(f => f.Name == name);
    }

    [Fact]
    public void AddAcceptSeekAndDeleteFriends()
    {
        HudTests.Ready();
        HudTests.Click("Default/MainUIView/Bottom/Btn_Friend", "Default/FriendView");

        Commands.Type(Friend + "Center/Inp_Search", "Alice");
        GameFixture.RunUntil(() => Commands.Show().Contains("Lab_FriName \"Alice\""));
        Assert.False(IsFriend("Alice"));
        Commands.Click(Friend + "Center/RecommendFriendItem/Btn_AddFriend");
        GameFixture.RunUntil(() => IsFriend("Alice"));
        Assert.Contains("Lab_ShowFriendState \"" + LanguageManager.Instance.GetLanguage("FriendAdded") + "\"", Commands.Show());

        // The stand-in's Bob asks each new player; his request waits on the new friend list.
        GameFixture.RunUntil(() => Db.GetNewFriendList().Count > 0);
        HudTests.Click(Friend + "Top/Btn_NewFriend", "Lab_FriName \"Bob\"");
        Commands.Click("Default/NewFriendView/Center/ScrollView/Grid/NewFriendItem/Btn_Accept");
        GameFixture.RunUntil(() => IsFriend("Bob"));
        Assert.DoesNotContain("Btn_Accept", Commands.Show());
        HudTests.Click("Default/NewFriendView/Top/Btn_Back", "Default/FriendView");
        Assert.Contains("Lab_NewNum \"0\"", Commands.Show());

        // The seek filters the friends by a part of the name, in any case; an empty input shows none.
        HudTests.Click(Friend + "Top/Btn_Seek", SeekView);
        Commands.Type(Seek + "Center/Inp_Seek", "bO");
        string rows = Commands.Show().Substring(Commands.Show().IndexOf(SeekView));
        Assert.Contains("Lab_FriName \"Bob\"", rows);
        Assert.DoesNotContain("Alice", rows);
        Commands.Click(Seek + "Center/Btn_Delete");
        Assert.DoesNotContain("SeekMyFriendItem", Commands.Show());
        Commands.Click(Seek + "Top/Btn_Back");

        Commands.Click(Friend + "Center/ScrollView/Grid/MyFriendItem/Btn_Delete");
        GameFixture.RunUntil(() => Db.GetFriendList().Count == 1);
        Assert.Single(Commands.FindUI(Friend + "Center/ScrollView/Grid").GetComponent<UIGrid>().GetChildList());
    }
}
