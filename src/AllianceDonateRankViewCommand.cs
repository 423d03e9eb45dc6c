/*
 * Tells AllianceDonateRankView to show itself when SHOW_DONATE_RANK is sent, and passes none of
 * the notification's args on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class AllianceDonateRankViewCommand : SimpleCommand
{
	public const string SHOW_DONATE_RANK = "Show_Donate_Rank";
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(new [] {SHOW_DONATE_RANK});
	}
	
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case SHOW_DONATE_RANK:
			(View as AllianceDonateRankView).ShowView();
			break;
		}
	}
};
