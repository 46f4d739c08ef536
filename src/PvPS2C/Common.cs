/*
 * Declares the fixed ProudNet remote method call identifiers grouped under PvPS2C. There is one
 * named constant per call, numbered 1065 through 1099 with no gaps, plus an array that holds the
 * same numbers in the same order. Code can name a single call through a constant or take the whole
 * set at once through the array. The two must be kept in step by hand, because the array writes
 * its numbers as literals instead of referring to the constants.
 */
namespace PvPS2C
{
	/// <summary>
	/// Holds only static data, so every member is read without creating an instance.
	/// </summary>
	public class Common
	{
		/// <summary>
		/// Each constant is the previous one plus one, starting here at 1065.
		/// </summary>
		public const Nettention.Proud.RmiID StartMatchingRet = (Nettention.Proud.RmiID)1065;
		public const Nettention.Proud.RmiID MatchingTimeOverRet = (Nettention.Proud.RmiID)1066;
		public const Nettention.Proud.RmiID NotifyBattleMemberInfoRet = (Nettention.Proud.RmiID)1067;
		public const Nettention.Proud.RmiID NotifyStartBattleRet = (Nettention.Proud.RmiID)1068;
		public const Nettention.Proud.RmiID NotifyBattleOverRet = (Nettention.Proud.RmiID)1069;
		public const Nettention.Proud.RmiID UpdatePvPResultRet = (Nettention.Proud.RmiID)1070;
		public const Nettention.Proud.RmiID NotifyMemberLeaveRet = (Nettention.Proud.RmiID)1071;
		public const Nettention.Proud.RmiID ReadyDoneRet = (Nettention.Proud.RmiID)1072;
		public const Nettention.Proud.RmiID InviteReserveSlotRet = (Nettention.Proud.RmiID)1073;
		/// <summary>
		/// This name has no Ret suffix, as do a few others below, but it is numbered exactly like
		/// its neighbours. The suffix has no effect on the value.
		/// </summary>
		public const Nettention.Proud.RmiID NotifyReleaseSlot = (Nettention.Proud.RmiID)1074;
		public const Nettention.Proud.RmiID EnterStoryBookServerRet = (Nettention.Proud.RmiID)1075;
		public const Nettention.Proud.RmiID GoStoryBookServerRet = (Nettention.Proud.RmiID)1076;
		public const Nettention.Proud.RmiID SendRoomInfoNotify = (Nettention.Proud.RmiID)1077;
		public const Nettention.Proud.RmiID LeaveStoryBookRet = (Nettention.Proud.RmiID)1078;
		public const Nettention.Proud.RmiID LeaveStoryBookNotify = (Nettention.Proud.RmiID)1079;
		public const Nettention.Proud.RmiID StartStoryBookRet = (Nettention.Proud.RmiID)1080;
		public const Nettention.Proud.RmiID StartStoryNotify = (Nettention.Proud.RmiID)1081;
		public const Nettention.Proud.RmiID PartyPeerRankNotify = (Nettention.Proud.RmiID)1082;
		public const Nettention.Proud.RmiID SavePointStoryRet = (Nettention.Proud.RmiID)1083;
		public const Nettention.Proud.RmiID SavePointStoryNotify = (Nettention.Proud.RmiID)1084;
		public const Nettention.Proud.RmiID EndStoryRet = (Nettention.Proud.RmiID)1085;
		public const Nettention.Proud.RmiID EndStoryNotify = (Nettention.Proud.RmiID)1086;
		public const Nettention.Proud.RmiID LoadingDoneRet = (Nettention.Proud.RmiID)1087;
		public const Nettention.Proud.RmiID AllReadyStartGame = (Nettention.Proud.RmiID)1088;
		public const Nettention.Proud.RmiID KillMonsterRet = (Nettention.Proud.RmiID)1089;
		public const Nettention.Proud.RmiID GiveupStoryNotify = (Nettention.Proud.RmiID)1090;
		public const Nettention.Proud.RmiID UserLevelupNotify = (Nettention.Proud.RmiID)1091;
		public const Nettention.Proud.RmiID UpdatePetLevelRet = (Nettention.Proud.RmiID)1092;
		public const Nettention.Proud.RmiID RoomStartCountRet = (Nettention.Proud.RmiID)1093;
		public const Nettention.Proud.RmiID RoomStartCountNotify = (Nettention.Proud.RmiID)1094;
		public const Nettention.Proud.RmiID OpenMyRoomSlotQuickJoinRet = (Nettention.Proud.RmiID)1095;
		public const Nettention.Proud.RmiID InviteRoomFriendOrGuildRet = (Nettention.Proud.RmiID)1096;
		public const Nettention.Proud.RmiID ChangeRoomSlotStateNotify = (Nettention.Proud.RmiID)1097;
		public const Nettention.Proud.RmiID ReconnectStoryBookRet = (Nettention.Proud.RmiID)1098;
		/// <summary>
		/// The highest identifier, 1099, closes the range of 35 values. A new call needs both a
		/// constant here and a matching literal in RmiIDList.
		/// </summary>
		public const Nettention.Proud.RmiID ResurrectionRet = (Nettention.Proud.RmiID)1099;

		/// <summary>
		/// Holds one entry per constant, in ascending order. Because the range is contiguous, an
		/// identifier's index equals its value minus 1065. For example, StartMatchingRet (1065)
		/// sits at index 0, AllReadyStartGame (1088) at index 23, and ResurrectionRet (1099) at
		/// index 34. Changing any constant without editing the matching literal here would make the
		/// array disagree with the names.
		/// </summary>
		public static Nettention.Proud.RmiID[] RmiIDList =
		{
			(Nettention.Proud.RmiID)1065,
			(Nettention.Proud.RmiID)1066,
			(Nettention.Proud.RmiID)1067,
			(Nettention.Proud.RmiID)1068,
			(Nettention.Proud.RmiID)1069,
			(Nettention.Proud.RmiID)1070,
			(Nettention.Proud.RmiID)1071,
			(Nettention.Proud.RmiID)1072,
			(Nettention.Proud.RmiID)1073,
			(Nettention.Proud.RmiID)1074,
			(Nettention.Proud.RmiID)1075,
			(Nettention.Proud.RmiID)1076,
			(Nettention.Proud.RmiID)1077,
			(Nettention.Proud.RmiID)1078,
			(Nettention.Proud.RmiID)1079,
			(Nettention.Proud.RmiID)1080,
			(Nettention.Proud.RmiID)1081,
			(Nettention.Proud.RmiID)1082,
			(Nettention.Proud.RmiID)1083,
			(Nettention.Proud.RmiID)1084,
			(Nettention.Proud.RmiID)1085,
			(Nettention.Proud.RmiID)1086,
			(Nettention.Proud.RmiID)1087,
			(Nettention.Proud.RmiID)1088,
			(Nettention.Proud.RmiID)1089,
			(Nettention.Proud.RmiID)1090,
			(Nettention.Proud.RmiID)1091,
			(Nettention.Proud.RmiID)1092,
			(Nettention.Proud.RmiID)1093,
			(Nettention.Proud.RmiID)1094,
			(Nettention.Proud.RmiID)1095,
			(Nettention.Proud.RmiID)1096,
			(Nettention.Proud.RmiID)1097,
			(Nettention.Proud.RmiID)1098,
			(Nettention.Proud.RmiID)1099,
		};
	}
}
