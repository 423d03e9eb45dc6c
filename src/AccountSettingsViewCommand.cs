/*
 * Routes three notifications to AccountSettingsView. A nickname change refreshes the setting info,
 * an account status reply is handed on, and a server time is passed on as text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class AccountSettingsViewCommand : SimpleCommand
{
	public const string RECEIVE_SERVER_TIME = "RECEIVE_SERVER_TIME";
	public const string RECEIVE_ACCOUNT_STATUS = "RECEIVE_ACCOUNT_STATUS";
	public const string CHANGE_NICKNAME = "CHANGE_NICKNAME";
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(new [] {CHANGE_NICKNAME,RECEIVE_ACCOUNT_STATUS,RECEIVE_SERVER_TIME});
	}
	
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case CHANGE_NICKNAME:
			(View as AccountSettingsView).SetSettingInfo();
			break;
		case RECEIVE_ACCOUNT_STATUS:
			(View as AccountSettingsView).ReceiveAccountStatus();
			break;
		case RECEIVE_SERVER_TIME:
			(View as AccountSettingsView).SetServerTime(args[0].ToString());
			break;
		}
	}
};
