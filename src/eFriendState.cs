/// <summary>
/// Whether another player is already a friend.
/// </summary>
public enum eFriendState
{
    None,
    Added,
}
