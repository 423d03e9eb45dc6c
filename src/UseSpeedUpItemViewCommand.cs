/*
 * Forwards SetSpeedUpSelectItem and InitAccData notifications to the bound UseSpeedUpItemView,
 * unboxing arguments by position.
 */
using System.Collections.Generic;
/// <summary>
/// 加速面板命令
/// </summary>
public class UseSpeedUpItemViewCommand : SimpleCommand
{
    public const string SET_SELECT_ITEM = "SetSpeedUpSelectItem";
    public const string INIT_ACC_DATA = "InitAccData";
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>(new string[] { SET_SELECT_ITEM,INIT_ACC_DATA});
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case SET_SELECT_ITEM:
                (View as UseSpeedUpItemView).SetSelectGo((ItemData)args[0], (int)args[1]);
                break;
            case INIT_ACC_DATA:
                (View as UseSpeedUpItemView).InitData((eSpeedUpType)args[0], (int)args[1], (int)args[2], (int)args[3], (int)args[4],(int)args[5]);
                break;
        }
    }
}
