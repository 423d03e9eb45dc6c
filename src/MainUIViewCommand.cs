/*
 * Updates MainUIView from five notifications. Three share one full property reset, one refreshes
 * values passed in args, and one refreshes the task tip.
 */
using System.Collections.Generic;

public class MainUIViewCommand : SimpleCommand
{
	public const string MAINUIVIEW_CHANGEPROPERTY = "MainUIView_ChangeProperty";
	public const string MAINVIEW_REFRESH ="MainView_Refresh";
	public const string MAINVIEW_REFRESHVAR ="MainView_RefreshVar";
	
	public const string REFRESH_TASK_TIP = "Refresh_Task_Tip";
	public const string CHANGE_NICKNAME = "CHANGE_NICKNAME";
	
	public override IList<string> ListNotificationInterests ()
	{
		return new List<string>(){MAINUIVIEW_CHANGEPROPERTY,MAINVIEW_REFRESH,MAINVIEW_REFRESHVAR,REFRESH_TASK_TIP,CHANGE_NICKNAME};
	}
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		// Property changes, general refreshes and nickname changes fall through to the same
		// ResetProperty call, so each one triggers the full reset.
		case MAINUIVIEW_CHANGEPROPERTY:
		case MAINVIEW_REFRESH:
		case CHANGE_NICKNAME:
			(View as MainUIView).ResetProperty();
			break;		
		case MAINVIEW_REFRESHVAR:
			(View as MainUIView).RefreshVarProperty((int)args[0],(int)args[1],(bool)args[2]);
			break;
		case REFRESH_TASK_TIP:
			(View as MainUIView).RefreshTaskTip();
			break;
		}
	}
}
