/// <summary>
/// The cost field of a build request: 0 (none) pays with what the player holds; Building pays the
/// missing resources with diamonds (BuyLackPropertyView).
/// </summary>
public enum eBUildingReferrenceType
{
    Building = 1,
}
