/// <summary>
/// Names of pooled item prefabs of the View bundle.
/// </summary>
public class PoolItemType
{
    public const string Technology_Item = "Technology_Item";
}
