/// <summary>
/// How much a good is sold under its item's list price, in tenths: Off20 is 20% off (GoodsData).
/// </summary>
public enum eDiscountType
{
    NoOffs = 0,
    Off10 = 1,
    Off20 = 2,
    Off30 = 3,
    Off40 = 4,
    Off50 = 5,
    Off60 = 6,
    Off70 = 7,
    Off80 = 8,
    Off90 = 9,
}
