/*
 * Fills BuyLackPropertyView in one of two ways. The first is tied to a build request with its
 * config and items; the second takes just an item list and a callback.
 */
using System;
using System.Collections.Generic;
using Dragon;

public class BuyLackPropertyViewCommand : SimpleCommand
{
	public const string BUY_LACK_BUILDREF = "buy_lack_buildref";
	public const string BUY_LACK_RES = "buy_lack_res";
	
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){BUY_LACK_BUILDREF,BUY_LACK_RES};
	}
	
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case BUY_LACK_BUILDREF:
			(View as BuyLackPropertyView).SetBuildRef ((BuildRequestCommand)(int)args[0],(int)args[1],(BuildingConfig)args[2],(List<Item>)args[3],(Item)args[4]);
			break;
		case BUY_LACK_RES:
			(View as BuyLackPropertyView).SetInfo ((List<Item>)args[0],(Action)args[1]);
			break;
		}
	}
}
