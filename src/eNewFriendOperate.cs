/// <summary>
/// What happens to a friend request on the new friend list: the player accepts or refuses it, or
/// the server has confirmed the acceptance.
/// </summary>
public enum eNewFriendOperate
{
    Accept,
    Delete,
    Accepted,
}
