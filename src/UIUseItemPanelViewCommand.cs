/*
 * Routes PopupUseTipAndSetItem and UseWin notifications to the bound UIUseItemPanelView: the first
 * expects args[0] as ItemData and args[1] as eItemUseType, and the second takes no arguments.
 */
using System.Collections.Generic;
/// <summary>
/// 使用物品面板
/// </summary>
public class UIUseItemPanelViewCommand : SimpleCommand
{
    public const string POPUP_USE_TIP = "PopupUseTipAndSetItem";
    public const string USE_WIN = "UseWin";
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>(new string[] { POPUP_USE_TIP,USE_WIN});
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case POPUP_USE_TIP:
                (View as UIUseItemPanelView).GetSelectItem((ItemData)args[0], (eItemUseType)args[1]);
                break;
            case USE_WIN:
                (View as UIUseItemPanelView).UseWin();
                break;
        }
    }
}
