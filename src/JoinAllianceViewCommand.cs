/*
 * Delivers alliance lists to JoinAllianceView. Recommended alliances and search results arrive the
 * same way, as a List<AllianceInfo> in args[0], but go to separate view methods.
 */
using System.Collections.Generic;
using Dragon;

public class JoinAllianceViewCommand : SimpleCommand
{
	public const string RECOMMEND_ALLIANCE_INFO = "Recommend_Alliance_Info";
	public const string SEARCH_ALLIANCE_INFO = "Search_Alliance_Info";
	
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){RECOMMEND_ALLIANCE_INFO,SEARCH_ALLIANCE_INFO};
	}
	
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case RECOMMEND_ALLIANCE_INFO:
			(View as JoinAllianceView).ReceiveRecommendInfo((List<AllianceInfo>)args[0]);
			break;
		case SEARCH_ALLIANCE_INFO:
			(View as JoinAllianceView).ReceiveSearchInfo((List<AllianceInfo>)args[0]);
			break;
			
		}
	}
}
