/// <summary>
/// Notification names that the item and shop screens send to each other's commands.
/// </summary>
public static class ApplicationFacade
{
    public const string PopupUseTipAndSetItem = "PopupUseTipAndSetItem";
    public const string PopupCompoundTipAndSetItem = "PopupCompoundTipAndSetItem";
    public const string BuyGoods = "BuyGoods";
}
