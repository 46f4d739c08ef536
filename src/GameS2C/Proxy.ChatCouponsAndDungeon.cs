/*
 * Packs server replies and notifications into ProudNet messages and passes them to the proxy's
 * RmiSend, which delivers them to one client or to a set of clients. Every method follows the same
 * path. It creates a Message, copies the core's simple-packet setting onto it and writes a fixed
 * RMI ID. It then marshals the arguments in declaration order and calls RmiSend with the targets,
 * the caller's RmiContext, the message, a name constant and the same ID again. Each reply comes as
 * a pair of overloads, one for a single HostID and one for an array, and the two differ only in
 * how the target list is formed. No state is kept between calls, and each method returns RmiSend's
 * result unchanged.
 */
namespace GameS2C
{
// ReSharper disable InconsistentNaming
	public partial class Proxy : Nettention.Proud.RmiProxy
	{
		/// <summary>
		/// Sends one string to a single host. The HostID is wrapped in a one-element array further
		/// down so that this overload reaches the same RmiSend call as the array overload, and both
		/// put identical bytes on the wire.
		/// </summary>
		public bool NotifyKickOutGuildRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string joinGuildName)
		{
			var __msg = new Nettention.Proud.Message();
			// Copies the core's simple-packet flag before anything is written, so the message is
			// built in the mode the core reports. Every method here does this as its first step
			// after creating the message.
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// The ID is the first field in the message and is what the receiving side reads first.
			// It must stay equal to the ID passed to RmiSend at the end of the method. Each reply
			// pair here has its own value, running 3614 through 3635, one per pair.
			var __rmiID = (Nettention.Proud.RmiID)3614;
			__msg.Write(__rmiID);
			// This string is the only field after the ID. The C# compiler picks the string
			// overload of Marshaler.Write from the argument's static type. Changing the
			// parameter's type therefore changes what is written, and the receiver's read must
			// change with it.
			Nettention.Proud.Marshaler.Write(__msg, joinGuildName);
	
			// One-element array, so remote H becomes [H]. RmiSend then handles it exactly as it
			// would a caller-supplied list holding that one host.
			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			// Returns whatever RmiSend reports, without inspecting it. The name constant and the
			// repeated ID travel with the message into the send call.
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_NotifyKickOutGuildRet, (Nettention.Proud.RmiID)3614);
		}
		/// <summary>
		/// Array form: the single message built here is handed to RmiSend together with every
		/// HostID in remotes, so one call reaches several clients. The array is passed on as given,
		/// with no filtering or deduplication in this method.
		/// </summary>
		public bool NotifyKickOutGuildRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, string joinGuildName)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3614;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, joinGuildName);

			// The only difference from the single-host overload is that remotes goes straight to
			// RmiSend with no wrapping step.
			return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyKickOutGuildRet, (Nettention.Proud.RmiID)3614);
		}
		/// <summary>
		/// Same layout as NotifyKickOutGuildRet, an ID followed by one string, but with its own ID.
		/// The receiver can tell the two apart only by that ID, so the two constants must never be
		/// made equal.
		/// </summary>
		public bool NotifyChangeGuildLeaderRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string joinGuildName)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// If this constant is edited, the matching constant in the RmiSend call below must be
			// changed too, or the header and the send call will disagree about which reply this
			// is.
			var __rmiID = (Nettention.Proud.RmiID)3615;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, joinGuildName);

			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_NotifyChangeGuildLeaderRet, (Nettention.Proud.RmiID)3615);
		}
		public bool NotifyChangeGuildLeaderRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, string joinGuildName)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3615;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, joinGuildName);

			return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyChangeGuildLeaderRet, (Nettention.Proud.RmiID)3615);
		}
		/// <summary>
		/// Carries an int accountUID rather than a name, so the int overload of Marshaler.Write is
		/// used. The receiver must read an int right after the ID.
		/// </summary>
		public bool NotifyJoinGuildRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int accountUID)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3616;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, accountUID);

			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_NotifyJoinGuildRet, (Nettention.Proud.RmiID)3616);
		}
		/// <summary>
		/// Broadcast form of the join notice. Every host in remotes receives the same accountUID.
		/// </summary>
		public bool NotifyJoinGuildRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int accountUID)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3616;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, accountUID);

			return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyJoinGuildRet, (Nettention.Proud.RmiID)3616);
		}
		/// <summary>
		/// First reply in this file with two fields, errorCode followed by guildName. Write order
		/// is wire order, so the receiver must read the int before the string. Swapping the two
		/// Write calls without changing the reader would shift everything it decodes.
		/// </summary>
		public bool CancelWaitGuildMemberRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, string guildName)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3617;
			__msg.Write(__rmiID);
			// In every reply here that carries an errorCode, it is written immediately after the
			// ID and ahead of any payload.
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
			Nettention.Proud.Marshaler.Write(__msg, guildName);
	
			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_CancelWaitGuildMemberRet, (Nettention.Proud.RmiID)3617);
		}
		public bool CancelWaitGuildMemberRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode, string guildName)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3617;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
			Nettention.Proud.Marshaler.Write(__msg, guildName);

			return RmiSend(remotes, rmiContext, __msg, RmiName_CancelWaitGuildMemberRet, (Nettention.Proud.RmiID)3617);
		}
		/// <summary>
		/// Same shape as NotifyJoinGuildRet (ID, then one int) under a different ID, so the payload
		/// alone does not show which notice it is.
		/// </summary>
		public bool NotifyCancelWaitMemberRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int accountUID)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3618;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, accountUID);

			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_NotifyCancelWaitMemberRet, (Nettention.Proud.RmiID)3618);
		}
		public bool NotifyCancelWaitMemberRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int accountUID)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3618;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, accountUID);

			return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyCancelWaitMemberRet, (Nettention.Proud.RmiID)3618);
		}
		/// <summary>
		/// Two ints, errorCode then tutorialTID, both written with the same int overload. A reader
		/// that swapped them would still decode without error but would get the values crossed. For
		/// example, a sent pair of (0, 7) would be read as error 7 with id 0.
		/// </summary>
		public bool ClearTutorialRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int tutorialTID)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3619;
			__msg.Write(__rmiID);
			// errorCode must stay ahead of tutorialTID, because the two ints have the same width
			// and nothing in the message marks which is which.
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
			Nettention.Proud.Marshaler.Write(__msg, tutorialTID);
	
			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_ClearTutorialRet, (Nettention.Proud.RmiID)3619);
		}
		public bool ClearTutorialRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode, int tutorialTID)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3619;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
			Nettention.Proud.Marshaler.Write(__msg, tutorialTID);

			return RmiSend(remotes, rmiContext, __msg, RmiName_ClearTutorialRet, (Nettention.Proud.RmiID)3619);
		}
		/// <summary>
		/// chatType is declared as a byte, so the byte overload of Marshaler.Write writes it after
		/// the int errorCode. Widening the parameter to int would switch overloads and change what
		/// the receiver has to read.
		/// </summary>
		public bool SendChattingMsgRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, byte chatType)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3620;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
			// Last field in the message, so it is also the last thing the receiver reads for this
			// reply.
			Nettention.Proud.Marshaler.Write(__msg, chatType);
	
			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_SendChattingMsgRet, (Nettention.Proud.RmiID)3620);
		}
		public bool SendChattingMsgRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode, byte chatType)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3620;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
			Nettention.Proud.Marshaler.Write(__msg, chatType);

			return RmiSend(remotes, rmiContext, __msg, RmiName_SendChattingMsgRet, (Nettention.Proud.RmiID)3620);
		}
		/// <summary>
		/// The ChattingMsg object goes through Shared.DataMarshaler rather than
		/// Nettention.Proud.Marshaler. The layout of its fields is decided by that writer, so this
		/// method and its receiver both depend on it.
		/// </summary>
		public bool NotifyChattingMsgRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Shared.ChattingMsg msg)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3621;
			__msg.Write(__rmiID);
			// The whole message object is the only field after the ID. The single-host and array
			// overloads write it the same way.
			Shared.DataMarshaler.Write(__msg, msg);
	
			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_NotifyChattingMsgRet, (Nettention.Proud.RmiID)3621);
		}
		public bool NotifyChattingMsgRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, Shared.ChattingMsg msg)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3621;
			__msg.Write(__rmiID);
			Shared.DataMarshaler.Write(__msg, msg);

			return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyChattingMsgRet, (Nettention.Proud.RmiID)3621);
		}
		/// <summary>
		/// Mixes the two marshalers in one message: the int goes through
		/// Nettention.Proud.Marshaler, then the list of ChattingMsg through Shared.DataMarshaler's
		/// list overload. The receiver must read them in that same order.
		/// </summary>
		public bool GetGuildMsgRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, System.Collections.Generic.List<Shared.ChattingMsg> guildMsgList)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3622;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
			// The list follows errorCode in this overload and in the array overload.
			Shared.DataMarshaler.Write(__msg, guildMsgList);
	
			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_GetGuildMsgRet, (Nettention.Proud.RmiID)3622);
		}
		public bool GetGuildMsgRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode, System.Collections.Generic.List<Shared.ChattingMsg> guildMsgList)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3622;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
			Shared.DataMarshaler.Write(__msg, guildMsgList);

			return RmiSend(remotes, rmiContext, __msg, RmiName_GetGuildMsgRet, (Nettention.Proud.RmiID)3622);
		}
		/// <summary>
		/// A notification with no errorCode: the list of AttendanceEventProgress is the only field
		/// after the ID, written by Shared.DataMarshaler.
		/// </summary>
		public bool AttendanceEventNotify(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.AttendanceEventProgress> userAttendanceEventList)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3623;
			__msg.Write(__rmiID);
			Shared.DataMarshaler.Write(__msg, userAttendanceEventList);
	
			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_AttendanceEventNotify, (Nettention.Proud.RmiID)3623);
		}
		/// <summary>
		/// Array form, for pushing the same attendance list to several hosts in one call.
		/// </summary>
		public bool AttendanceEventNotify(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.AttendanceEventProgress> userAttendanceEventList)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3623;
			__msg.Write(__rmiID);
			Shared.DataMarshaler.Write(__msg, userAttendanceEventList);

			return RmiSend(remotes, rmiContext, __msg, RmiName_AttendanceEventNotify, (Nettention.Proud.RmiID)3623);
		}
		/// <summary>
		/// Three lists are written back to back in the fixed order nor50Ranking, dif50Ranking,
		/// leg50Ranking. They share one element type, so the receiver tells them apart only by
		/// position. Passing the arguments in a different order would silently swap which list the
		/// receiver takes for which.
		/// </summary>
		public bool GetInfiniteRankingRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.InfiniteRankInfo> nor50Ranking, System.Collections.Generic.List<Shared.InfiniteRankInfo> dif50Ranking, System.Collections.Generic.List<Shared.InfiniteRankInfo> leg50Ranking)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3624;
			__msg.Write(__rmiID);
			Shared.DataMarshaler.Write(__msg, nor50Ranking);
			Shared.DataMarshaler.Write(__msg, dif50Ranking);
			// leg50Ranking is always the third list written; any new list added here must go after
			// it, or the receiver's reads must be reordered to match.
			Shared.DataMarshaler.Write(__msg, leg50Ranking);
	
			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_GetInfiniteRankingRet, (Nettention.Proud.RmiID)3624);
		}
		public bool GetInfiniteRankingRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.InfiniteRankInfo> nor50Ranking, System.Collections.Generic.List<Shared.InfiniteRankInfo> dif50Ranking, System.Collections.Generic.List<Shared.InfiniteRankInfo> leg50Ranking)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3624;
			__msg.Write(__rmiID);
			Shared.DataMarshaler.Write(__msg, nor50Ranking);
			Shared.DataMarshaler.Write(__msg, dif50Ranking);
			Shared.DataMarshaler.Write(__msg, leg50Ranking);

			return RmiSend(remotes, rmiContext, __msg, RmiName_GetInfiniteRankingRet, (Nettention.Proud.RmiID)3624);
		}
		/// <summary>
		/// Uses the same three-slot order as GetInfiniteRankingRet, but each slot holds a single
		/// InfiniteRankInfo written by DataMarshaler's single-object overload rather than a list.
		/// </summary>
		public bool GetMyInfiniteRankingRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Shared.InfiniteRankInfo norRanking, Shared.InfiniteRankInfo diffRanking, Shared.InfiniteRankInfo legRanking)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3625;
			__msg.Write(__rmiID);
			Shared.DataMarshaler.Write(__msg, norRanking);
			Shared.DataMarshaler.Write(__msg, diffRanking);
			// legRanking is last, matching the position the list form gives leg50Ranking.
			Shared.DataMarshaler.Write(__msg, legRanking);
	
			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_GetMyInfiniteRankingRet, (Nettention.Proud.RmiID)3625);
		}
		/// <summary>
		/// Array form of the three-slot reply. Every host in remotes gets the same three entries.
		/// </summary>
		public bool GetMyInfiniteRankingRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, Shared.InfiniteRankInfo norRanking, Shared.InfiniteRankInfo diffRanking, Shared.InfiniteRankInfo legRanking)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3625;
			__msg.Write(__rmiID);
			Shared.DataMarshaler.Write(__msg, norRanking);
			Shared.DataMarshaler.Write(__msg, diffRanking);
			Shared.DataMarshaler.Write(__msg, legRanking);

			return RmiSend(remotes, rmiContext, __msg, RmiName_GetMyInfiniteRankingRet, (Nettention.Proud.RmiID)3625);
		}
		/// <summary>
		/// Sends the debPayload string as the only field after the ID, through the same string
		/// overload as the guild-name replies.
		/// </summary>
		public bool GetGoogleIABDevPayloadRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string debPayload)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3626;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, debPayload);
	
			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_GetGoogleIABDevPayloadRet, (Nettention.Proud.RmiID)3626);
		}
		public bool GetGoogleIABDevPayloadRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, string debPayload)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3626;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, debPayload);

			return RmiSend(remotes, rmiContext, __msg, RmiName_GetGoogleIABDevPayloadRet, (Nettention.Proud.RmiID)3626);
		}
		/// <summary>
		/// Result-only reply: the message holds just the ID and errorCode, so the receiver learns
		/// nothing else from it.
		/// </summary>
		public bool IABPurchaseRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3627;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
	
			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_IABPurchaseRet, (Nettention.Proud.RmiID)3627);
		}
		public bool IABPurchaseRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3627;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);

			return RmiSend(remotes, rmiContext, __msg, RmiName_IABPurchaseRet, (Nettention.Proud.RmiID)3627);
		}
		/// <summary>
		/// Another result-only reply. It has the same field layout as IABPurchaseRet and differs
		/// only by its ID.
		/// </summary>
		public bool ChangeGuestToSnsIdRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3628;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
	
			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_ChangeGuestToSnsIdRet, (Nettention.Proud.RmiID)3628);
		}
		public bool ChangeGuestToSnsIdRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3628;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);

			return RmiSend(remotes, rmiContext, __msg, RmiName_ChangeGuestToSnsIdRet, (Nettention.Proud.RmiID)3628);
		}
		/// <summary>
		/// Result-only reply with the same single-int body as the other errorCode-only methods. It
		/// is told apart from them only by its ID.
		/// </summary>
		public bool RegisterOGPCouponRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3629;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
	
			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_RegisterOGPCouponRet, (Nettention.Proud.RmiID)3629);
		}
		public bool RegisterOGPCouponRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3629;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);

			return RmiSend(remotes, rmiContext, __msg, RmiName_RegisterOGPCouponRet, (Nettention.Proud.RmiID)3629);
		}
		/// <summary>
		/// Friend-request notice carrying one int accountUID. It shares its layout with
		/// NofityAcceptFriendRet under a different ID.
		/// </summary>
		public bool NotifyRequestFriendRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int accountUID)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3630;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, accountUID);

			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_NotifyRequestFriendRet, (Nettention.Proud.RmiID)3630);
		}
		public bool NotifyRequestFriendRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int accountUID)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3630;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, accountUID);

			return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyRequestFriendRet, (Nettention.Proud.RmiID)3630);
		}
		/// <summary>
		/// Name used as it stands. RmiName_NofityAcceptFriendRet pairs with it, and renaming the
		/// method would not change the ID the receiver sees.
		/// </summary>
		public bool NofityAcceptFriendRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int accountUID)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3631;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, accountUID);

			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_NofityAcceptFriendRet, (Nettention.Proud.RmiID)3631);
		}
		public bool NofityAcceptFriendRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int accountUID)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3631;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, accountUID);

			return RmiSend(remotes, rmiContext, __msg, RmiName_NofityAcceptFriendRet, (Nettention.Proud.RmiID)3631);
		}
		/// <summary>
		/// Result-only reply with one int. Its layout matches RegisterOGPCouponRet, and only the ID
		/// differs.
		/// </summary>
		public bool RegisterCommonCouponRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3632;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
	
			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_RegisterCommonCouponRet, (Nettention.Proud.RmiID)3632);
		}
		public bool RegisterCommonCouponRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3632;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);

			return RmiSend(remotes, rmiContext, __msg, RmiName_RegisterCommonCouponRet, (Nettention.Proud.RmiID)3632);
		}
		/// <summary>
		/// Result-only reply for entering, paired by layout with LeaveDailyDungeonRet under the
		/// next ID.
		/// </summary>
		public bool EnterDailyDungeonRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3633;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
	
			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_EnterDailyDungeonRet, (Nettention.Proud.RmiID)3633);
		}
		public bool EnterDailyDungeonRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3633;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);

			return RmiSend(remotes, rmiContext, __msg, RmiName_EnterDailyDungeonRet, (Nettention.Proud.RmiID)3633);
		}
		/// <summary>
		/// Result-only reply for leaving: ID then errorCode, nothing more.
		/// </summary>
		public bool LeaveDailyDungeonRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3634;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
	
			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_LeaveDailyDungeonRet, (Nettention.Proud.RmiID)3634);
		}
		public bool LeaveDailyDungeonRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3634;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);

			return RmiSend(remotes, rmiContext, __msg, RmiName_LeaveDailyDungeonRet, (Nettention.Proud.RmiID)3634);
		}
		/// <summary>
		/// errorCode followed by isSuccess. The bool goes through the bool overload of
		/// Marshaler.Write and is the last field, so the receiver reads the int first, then the
		/// flag.
		/// </summary>
		public bool ResultDailyDungeonRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, bool isSuccess)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3635;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
			// isSuccess is written after errorCode and is not derived from it here. The caller
			// supplies both values independently.
			Nettention.Proud.Marshaler.Write(__msg, isSuccess);
	
			var __remoteArr = new Nettention.Proud.HostID[1];
			__remoteArr[0] = remote;
			return RmiSend(__remoteArr, rmiContext, __msg, RmiName_ResultDailyDungeonRet, (Nettention.Proud.RmiID)3635);
		}
		/// <summary>
		/// Array form of the final reply: the same errorCode and isSuccess go to every host in
		/// remotes.
		/// </summary>
		public bool ResultDailyDungeonRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode, bool isSuccess)
		{
			var __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			var __rmiID = (Nettention.Proud.RmiID)3635;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
			Nettention.Proud.Marshaler.Write(__msg, isSuccess);

			// Like every other method here, this returns RmiSend's result for the whole target
			// list as one bool.
			return RmiSend(remotes, rmiContext, __msg, RmiName_ResultDailyDungeonRet, (Nettention.Proud.RmiID)3635);
		}
	}
}
