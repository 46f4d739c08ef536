/// <summary>
/// Static client-wide flags plus recent room and stage-page values; two flags start true.
/// </summary>
public static class KClientData
{
	public static bool IsInGameRoom;

	public static bool CanClickStageSelect = true;

	public static bool IsIngameClientLoaded;

	public static bool isIngameLoaded;

	public static bool isRequestIngameReady;

	public static int RecentCreateRoomNumber;

	public static byte RecentCreateRoomType;

	public static int RecentStageSelectByPage;

	public static bool CanChatPopupRequestGuildChatData = true;
}
