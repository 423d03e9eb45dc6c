/// <summary>
/// GoodsConfig.isView: whether a good is shown in its shop.
/// </summary>
public enum eGoodsViewType
{
    Hide = 0,
    Show = 1,
}
