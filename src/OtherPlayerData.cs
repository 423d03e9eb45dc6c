/*
 * Holds another player's profile, from UID and level to alliance and friend state.
 * SortByVIPLevelAndName is a comparison that puts active VIP players first.
 */
using System;

/// <summary>
/// 他人数据 
/// </summary>
public class OtherPlayerData : Inventory
{
    public long UID;
    public string OpenID;   
    public int Level;       
    public int VIPLevel;    
    public string HeadIcon; 
    public int Exp;         
    public bool IsActivaVIP;
    public int AllianceID;
    public eAllianceStatus AllianceStatus;
    public eFriendState FriendState;
    public string newFriendDesc;
	public OtherPlayerData() { }

    /// <summary>
    /// 按VIP等级和名字排序
    /// </summary>
    /// <param name="friend1"></param>
    /// <param name="friend2"></param>
    /// <returns></returns>
    public static int SortByVIPLevelAndName(OtherPlayerData friend1, OtherPlayerData friend2)
    {
        int result = 0;
        // Nulls sort first, and two nulls compare equal.
        if (friend1 == null && friend2 == null)
        {
            return 0;
        }
        if (friend1 != null && friend2 == null)
        {
            return 1;
        }
        if (friend1 == null && friend2 != null)
        {
            return -1;
        }
        // The booleans become 1 or 0, so an active VIP (1) sorts ahead of an inactive one (0).
        int a = Convert.ToInt32(friend1.IsActivaVIP);
        int b = Convert.ToInt32(friend2.IsActivaVIP);
        if (a > b)
        {
            result = -1;
        }
        else if (a == b)
        {
            if (friend1.IsActivaVIP)
            {
                // Among active VIPs a higher VIPLevel comes first, so VIP 5 sorts before VIP 3,
                // and equal levels fall back to Name.
                if (friend1.VIPLevel > friend2.VIPLevel)
                {
                    result = -1;
                }
                else if (friend1.VIPLevel == friend2.VIPLevel)
                {
                    return friend1.Name.CompareTo(friend2.Name);
                }
                else
                {
                    result = 1;
                }
            }
            else
            {
                // Inactive players are ordered by Name alone, and their VIPLevel is ignored.
                return friend1.Name.CompareTo(friend2.Name);
            }
        }
        else
        {
            result = 1;
        }
        return result;
    }



}
