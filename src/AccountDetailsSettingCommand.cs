/*
 * Redraws the account details setting view by calling SetViewData on the View, cast to
 * AccountDetailsSetting, whenever SET_BIND_BTN_STATUS arrives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class AccountDetailsSettingCommand : SimpleCommand
{
	public const string SET_BIND_BTN_STATUS = "SET_BIND_BTN_STATUS";
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(new [] {SET_BIND_BTN_STATUS});
	}
	
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
        case SET_BIND_BTN_STATUS:
			(View as AccountDetailsSetting).SetViewData();
			break;
		}
	}
};
