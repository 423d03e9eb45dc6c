/*
 * Shows tip text through AlertView, choosing by notification name between a plain tip, a tip at a
 * given position, and a UI tip at a given position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class AlertViewCommand : SimpleCommand
{
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(new [] {ALERTVIEW_TIPS,ALERTVIEW_POSITIONTIPS,ALERTVIEW_UIPOSITIONTIPS});
	}
	public const string ALERTVIEW_TIPS = "AlertView_Tips";
	public const string ALERTVIEW_POSITIONTIPS = "AlertView_PositionTips";
	public const string ALERTVIEW_UIPOSITIONTIPS = "AlertView_UIPositionTips";
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case ALERTVIEW_TIPS:
			(View as AlertView).Tips(args[0].ToString());
			break;
		case ALERTVIEW_POSITIONTIPS:
			(View as AlertView).Tips(args[0].ToString(),(Vector3)args[1]);
			break;
		case ALERTVIEW_UIPOSITIONTIPS:
			(View as AlertView).UITips(args[0].ToString(),(Vector3)args[1]);
			break;
		}
	}
};
