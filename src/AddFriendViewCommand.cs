/*
 * Registers for no notifications, and Execute's only case, "1", contains no statements.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class AddFriendViewCommand : SimpleCommand
{
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(new string[] {});
	}
	
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case "1":
			
			break;
		}
	}
};
