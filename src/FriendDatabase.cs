using System.Collections.Generic;

/// <summary>
/// The player's friends. The server sends no friend list in this version, so it stays empty.
/// </summary>
public class FriendDatabase
{
    private List<OtherPlayerData> friendList;

    public FriendDatabase()
    {
        friendList = new List<OtherPlayerData>();
    }

    public List<OtherPlayerData> GetFriendList()
    {
        return friendList;
    }
}
