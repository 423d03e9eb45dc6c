/*
 * Opens or refreshes FastShopView. OpenShop passes a shop type, an int, a BuildingConfig and a
 * BuildingData, while UpdateShop only calls UpdataShop.
 */
using System.Collections.Generic;
using Dragon;

public class FastShopViewCommand : SimpleCommand
{
	public const string OPEN_SHOP = "OpenShop";
	public const string UPDATE_SHOP = "UpdateShop";

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){OPEN_SHOP,UPDATE_SHOP};
	}
	
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case OPEN_SHOP:
		    (View as FastShopView).OpenShop((eShopType)(int)args[0],(int)args[1],(BuildingConfig)args[2],(BuildingData)args[3]);
			break;
		case UPDATE_SHOP:
			(View as FastShopView).UpdataShop();
			break;
		}
	}
}
