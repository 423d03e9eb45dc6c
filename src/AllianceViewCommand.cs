/*
 * Sends seven alliance notifications to AllianceView, one view method each. Two of them share
 * ShowView and differ only in its arguments: ALLIANCE_INFO passes false and null, and
 * OTHER_ALLIANCE_INFO passes true and the AllianceInfo in args[0].
 */
using System.Collections.Generic;
using Dragon;

public class AllianceViewCommand : SimpleCommand
{
	public const string ALLIANCE_SET_HELP = "ALLIANCE_SET_HELP";
	public const string ALLIANCE_INFO = "Alliance_Info";
	public const string ALLIANCE_NEWS = "Alliance_News";
	public const string ALLIANCE_NEWS_PUSH = "Alliance_News_Push";
	/// <summary>
	/// The posted string is "Apply_Info", not the constant's name, so senders must use this
	/// constant rather than a literal matching the name.
	/// </summary>
	public const string OTHER_ALLIANCE_INFO = "Apply_Info";
	public const string ALLIANCE_SETTING = "Alliance_Setting";
	public const string ALLIANCE_APPLY_RESPONSE = "Alliance_Apply_Response";

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){ALLIANCE_SET_HELP,ALLIANCE_INFO,ALLIANCE_NEWS,ALLIANCE_NEWS_PUSH,OTHER_ALLIANCE_INFO,ALLIANCE_SETTING,ALLIANCE_APPLY_RESPONSE};
	}

	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case ALLIANCE_INFO:
			(View as AllianceView).ShowView(false,null);
			break;
		case ALLIANCE_NEWS:
			(View as AllianceView).ReceiveNews((List<AllianceNewsInfo>)args[0]);
			break;
		case ALLIANCE_NEWS_PUSH:
			(View as AllianceView).ReceiveNewNews((AllianceNewsInfo)args[0]);
			break;
		case OTHER_ALLIANCE_INFO:
			(View as AllianceView).ShowView(true,(AllianceInfo)args[0]);
			break;
		case ALLIANCE_SETTING:
			(View as AllianceView).ShowSettingInfo((AllianceSettingResponse)args[0]);
			break;
		case ALLIANCE_APPLY_RESPONSE:
			(View as AllianceView).RefreshApplyBtn();
			break;
		case ALLIANCE_SET_HELP:
			(View as AllianceView).setHelpTip();
			break;
		}
	}
}
