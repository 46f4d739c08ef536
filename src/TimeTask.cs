/// <summary>
/// Request throttles for the PvP league screen: a ranking list is asked for again only once its
/// interval has passed since the last answer.
/// </summary>
public class TimeTask
{
	public const float UI_PVPLEAGUE_RANKLISTREQ_INTERVAL = 60f;
	public const float UI_PVPLEAGUE_FRIENDLISTREQ_INTERVAL = 60f;

	public static bool UIPVPLeagueRankListReqTimeoutEnable = true;
	public static bool UIPVPLeagueFriendListReqTimeoutEnable = true;

	public static void UIPVPLeagueRankListReqTimeoutEvent(string timerName)
	{
		UIPVPLeagueRankListReqTimeoutEnable = true;
	}

	public static void UIPVPLeagueFriendListReqTimeoutEvent(string timerName)
	{
		UIPVPLeagueFriendListReqTimeoutEnable = true;
	}
}
