/*
 * Routes BuyGoods and BuyWin notifications to the bound UIBuyGoodsView: BuyGoods passes args[0] as
 * the GoodsData to select, BuyWin takes no arguments, and other names are ignored.
 */
using System.Collections.Generic;
public class UIBuyGoodsViewCommand : SimpleCommand
{
    public const string BUY_GOODS = "BuyGoods";
    public const string BUY_WIN = "BuyWin";

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>(new string[] { BUY_GOODS, BUY_WIN });
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case BUY_GOODS:
                (View as UIBuyGoodsView).GetSelectGoods((GoodsData)args[0]);
                break;
            case BUY_WIN:
                (View as UIBuyGoodsView).BuyWin();
                break;
        }
    }

}
