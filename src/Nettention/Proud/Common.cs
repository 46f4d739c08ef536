/*
 * Defines the numeric message identifiers a client sends for PvP, matchmaking and story-mode
 * requests, plus one array that collects them. The identifiers run consecutively from 2723 to
 * 2743. Whatever sends or dispatches these requests reads them, so each value must match on both
 * ends of the connection.
 */
using Nettention.Proud;

namespace Nettention.Proud {}

namespace PvPC2S 
{
	/// <summary>
	/// Groups the request identifiers as constants; the class holds no per-instance state.
	/// </summary>
	public class Common
	{
		/// <summary>
		/// Each identifier is one above the previous, from 2723 for NotifyKeepAlive to 2743 for
		/// ReconnectStoryBookReq. A new request takes the next unused number and must also be added
		/// to RmiIDList.
		/// </summary>
		public const Nettention.Proud.RmiID NotifyKeepAlive = (Nettention.Proud.RmiID)2723;
		public const Nettention.Proud.RmiID StartMatchingReq = (Nettention.Proud.RmiID)2724;
		public const Nettention.Proud.RmiID KillOtherPlayerReq = (Nettention.Proud.RmiID)2725;
		public const Nettention.Proud.RmiID ReturnToLobbyReq = (Nettention.Proud.RmiID)2726;
		public const Nettention.Proud.RmiID ReadyDoneReq = (Nettention.Proud.RmiID)2727;
		public const Nettention.Proud.RmiID LeaveRoomReq = (Nettention.Proud.RmiID)2728;
		public const Nettention.Proud.RmiID InviteReserveSlotReq = (Nettention.Proud.RmiID)2729;
		public const Nettention.Proud.RmiID CancelReserveSlotReq = (Nettention.Proud.RmiID)2730;
		public const Nettention.Proud.RmiID EnterStoryBookServerReq = (Nettention.Proud.RmiID)2731;
		public const Nettention.Proud.RmiID GoStoryBookServerReq = (Nettention.Proud.RmiID)2732;
		public const Nettention.Proud.RmiID LeaveStoryBookReq = (Nettention.Proud.RmiID)2733;
		public const Nettention.Proud.RmiID StartStoryBookReq = (Nettention.Proud.RmiID)2734;
		public const Nettention.Proud.RmiID EndStoryReq = (Nettention.Proud.RmiID)2735;
		public const Nettention.Proud.RmiID LoadingDoneReq = (Nettention.Proud.RmiID)2736;
		public const Nettention.Proud.RmiID KillMonsterReq = (Nettention.Proud.RmiID)2737;
		public const Nettention.Proud.RmiID GiveupStoryReq = (Nettention.Proud.RmiID)2738;
		public const Nettention.Proud.RmiID ResurrectionReq = (Nettention.Proud.RmiID)2739;
		public const Nettention.Proud.RmiID RoomStartCountReq = (Nettention.Proud.RmiID)2740;
		public const Nettention.Proud.RmiID OpenMyRoomSlotQuickJoinReq = (Nettention.Proud.RmiID)2741;
		public const Nettention.Proud.RmiID InviteRoomFriendOrGuildReq = (Nettention.Proud.RmiID)2742;
		public const Nettention.Proud.RmiID ReconnectStoryBookReq = (Nettention.Proud.RmiID)2743;

	/// <summary>
	/// Lists all 21 identifiers in declaration order. The field is static and not readonly, so
	/// assigning a new array here changes the list for every reader.
	/// </summary>
	public static Nettention.Proud.RmiID[] RmiIDList = new Nettention.Proud.RmiID[]{
		NotifyKeepAlive,StartMatchingReq,KillOtherPlayerReq,ReturnToLobbyReq,ReadyDoneReq,LeaveRoomReq,InviteReserveSlotReq,CancelReserveSlotReq,EnterStoryBookServerReq,GoStoryBookServerReq,LeaveStoryBookReq,StartStoryBookReq,EndStoryReq,LoadingDoneReq,KillMonsterReq,GiveupStoryReq,ResurrectionReq,RoomStartCountReq,OpenMyRoomSlotQuickJoinReq,InviteRoomFriendOrGuildReq,ReconnectStoryBookReq	};

	}
	}

#region Global definitions
	#endregion
