/*
 * Maps backpack notifications to BackPackView. They open the compound panel for an item, react to
 * a finished compound, delete an item, refresh the pack and the currency display, and show a tip
 * built from two strings.
 */
using System.Collections.Generic;

public class BackPackViewCommand : SimpleCommand
{
	public const string POPUP_COMPOUND_TIP = "PopupCompoundTipAndSetItem";
	public const string COMPOUND_WIN="CompoundWin";
	public const string DELETE_ITEM = "DeleteItem";
	public const string UPDATA_BACKPACK="UpdataBackPack";
	public const string UPDATA_CURRENCY="UpdataCurrency";
	public const string POPUP_HANDLE_WIN_TIP="PopupHandleWinTip";
	
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){POPUP_COMPOUND_TIP,DELETE_ITEM,UPDATA_BACKPACK,UPDATA_CURRENCY,COMPOUND_WIN,POPUP_HANDLE_WIN_TIP};
	}

	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case POPUP_COMPOUND_TIP:
			(View as BackPackView).PopupCompoundPanelAndSetItem ((ItemData)args[0]);
			break;
		case COMPOUND_WIN:
			(View as BackPackView).CompoundWin();
			break;
		case DELETE_ITEM:
			(View as BackPackView).DeleteItem ();
			break;
		case UPDATA_BACKPACK:
			(View as BackPackView).UpdataBackPack ();
			break;
		case UPDATA_CURRENCY:
			(View as BackPackView).InitShowInfo();
			break;
		case POPUP_HANDLE_WIN_TIP:
			(View as BackPackView).PopupHandleWin(args[0].ToString(),args[1].ToString());
			break;
		}
	}
}
