/*
 * Builds and sends server-to-client remote calls over ProudNet, one method per message kind, each
 * in a single-host and a host-array form. Every method creates a new Message and copies the packet
 * mode from core. It then writes the method's own RMI ID, marshals its arguments in a fixed order,
 * and passes the result to RmiSend from the RmiProxy base along with the matching RmiName_ field.
 * The single-host form wraps its target in a one-element array, so both forms end in the same
 * RmiSend call. The receiving side must read the ID and then the fields in exactly this order and
 * with these types. No state is kept between calls beyond the base's core and RmiName_ members.
 */
namespace GameS2C
{
	/// <summary>
	/// S2C proxy방식 RMI 편의 클래스. 서버가 클라이언트에게 RMI호출을 할 때 사용하면 편리하다. 자세한 설명은 C2S_Proxy를 참조할 것.
	/// </summary>
	public partial class Proxy : Nettention.Proud.RmiProxy
	{
		// PvPInviteFriendOrGuildRet의 호출자
		public  bool PvPInviteFriendOrGuildRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//PvP초대 에러코드
			bool isInvate,//상대가 초대승낙
			int inviteAccountUID,//상대 UID
			int reason)//(isInvate == false이면 실패이유는?PvPInviteReasonPacket 참조)
		{
			// Each call builds its own Message, so nothing written here carries over into a later
			// call or into another overload's message.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			// The mode is copied from core before anything is written, so this message is built in
			// whatever packet mode core reports at that moment. It is read again on every call
			// rather than cached, so a change in core shows up from the next message on.
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// The receiver uses this number to route the message to its PvPInviteFriendOrGuildRet
			// handler. Each method pair here has its own ID, running 3572 to 3591 in file order.
			// Changing a value on this side alone would send the message to the wrong handler or
			// to none.
			Nettention.Proud.RmiID RmiID_PvPInviteFriendOrGuildRet = (Nettention.Proud.RmiID)3572;
			// The ID is written before any field, so the receiver can choose the handler before it
			// reads the payload.
			__msg.Write(RmiID_PvPInviteFriendOrGuildRet);
			// Fields follow the parameter order: errorCode, isInvate, inviteAccountUID, reason.
			// Reordering or retyping any of them shifts every later field for a receiver that
			// still reads the old layout.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,isInvate);
			Nettention.Proud.Marshaler.Write(__msg,inviteAccountUID);
			// reason is written whatever isInvate holds, so the payload always has four fields.
			// For example, isInvate true with reason 0 still sends 0 in the last slot.
			Nettention.Proud.Marshaler.Write(__msg,reason);
			// A one-element array lets this overload reuse the host-array RmiSend call. For a host
			// h, the call targets {h} and nothing else.
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			// The bool from RmiSend is returned unchanged. The name field and the ID go along with
			// the message for the base class to use; they are not part of the payload written
			// above.
			return RmiSend(__remotes,rmiContext,__msg,RmiName_PvPInviteFriendOrGuildRet, RmiID_PvPInviteFriendOrGuildRet);
		}

		// PvPInviteFriendOrGuildRet의 호출자
		public  bool PvPInviteFriendOrGuildRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//PvP초대 에러코드
			bool isInvate,//상대가 초대승낙
			int inviteAccountUID,//상대 UID
			int reason)//(isInvate == false이면 실패이유는?PvPInviteReasonPacket 참조)
		{
			// This overload builds the same payload as the single-host one, but only once for all
			// targets.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// The ID is the same 3572, so a client cannot tell which overload sent the message.
			Nettention.Proud.RmiID RmiID_PvPInviteFriendOrGuildRet = (Nettention.Proud.RmiID)3572;
			__msg.Write(RmiID_PvPInviteFriendOrGuildRet);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,isInvate);
			Nettention.Proud.Marshaler.Write(__msg,inviteAccountUID);
			Nettention.Proud.Marshaler.Write(__msg,reason);
			// The whole remotes array goes to RmiSend as given. For remotes {a, b, c}, three hosts
			// receive one identical payload. This method does no check on the array's length or
			// contents.
			return RmiSend(remotes,rmiContext,__msg,RmiName_PvPInviteFriendOrGuildRet, RmiID_PvPInviteFriendOrGuildRet);
		}

		// UpdateMedalPointRet의 호출자
		public  bool UpdateMedalPointRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			short medalPoint,//메달포인트
			short bonusMedalPoint,//보너스메달포인트
			long lastlyUpdateTick)//마지막 업데이트 시간ticks
		{
			// Fresh message for the medal point update, built the same way as the PvP invite
			// result above.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3573 routes to the UpdateMedalPointRet handler on the receiving side.
			Nettention.Proud.RmiID RmiID_UpdateMedalPointRet = (Nettention.Proud.RmiID)3573;
			__msg.Write(RmiID_UpdateMedalPointRet);
			// The layout is two shorts and then a long. A receiver that reads medalPoint or
			// bonusMedalPoint as int would read lastlyUpdateTick from the wrong position.
			Nettention.Proud.Marshaler.Write(__msg,medalPoint);
			Nettention.Proud.Marshaler.Write(__msg,bonusMedalPoint);
			// lastlyUpdateTick is written as the raw long the caller passed. Nothing here converts
			// it or checks it against the current time.
			Nettention.Proud.Marshaler.Write(__msg,lastlyUpdateTick);
			// Single target wrapped as {remote}, the same as in every single-host overload in this
			// class.
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			// Returns RmiSend's result for this one host.
			return RmiSend(__remotes,rmiContext,__msg,RmiName_UpdateMedalPointRet, RmiID_UpdateMedalPointRet);
		}

		// UpdateMedalPointRet의 호출자
		public  bool UpdateMedalPointRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			short medalPoint,//메달포인트
			short bonusMedalPoint,//보너스메달포인트
			long lastlyUpdateTick)//마지막 업데이트 시간ticks
		{
			// Host-array form of the medal point update. The message is built once for every host
			// in remotes.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Same ID 3573 as the single-host form.
			Nettention.Proud.RmiID RmiID_UpdateMedalPointRet = (Nettention.Proud.RmiID)3573;
			__msg.Write(RmiID_UpdateMedalPointRet);
			// Same field order and types as the single-host overload, so both forms decode with
			// one reader.
			Nettention.Proud.Marshaler.Write(__msg,medalPoint);
			Nettention.Proud.Marshaler.Write(__msg,bonusMedalPoint);
			Nettention.Proud.Marshaler.Write(__msg,lastlyUpdateTick);
			// All hosts in remotes get the same medal values. A per-player value therefore needs a
			// separate call for each host.
			return RmiSend(remotes,rmiContext,__msg,RmiName_UpdateMedalPointRet, RmiID_UpdateMedalPointRet);
		}

		// GetPvPRewardRet의 호출자
		public  bool GetPvPRewardRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//에러코드
			int pvpRewardItemTID,//PVP보상아이템
			int pvpRanking,//PVP랭킹
			int pvpParticipateItemTID,//PVP참여아이템
			short pvpParticipateCnt,//PVP횟수
			long calPvPTicks)//클라이언트에서 연산용 PvP시간
		{
			// Builds the PvP reward result. This has the longest payload of any method here, with
			// mixed int, short and long fields.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3574 routes to the GetPvPRewardRet handler.
			Nettention.Proud.RmiID RmiID_GetPvPRewardRet = (Nettention.Proud.RmiID)3574;
			__msg.Write(RmiID_GetPvPRewardRet);
			// Order: errorCode, pvpRewardItemTID, pvpRanking, pvpParticipateItemTID,
			// pvpParticipateCnt, calPvPTicks. For example, arguments 0, 1001, 5, 2002, 3 and T
			// give the payload 0, 1001, 5, 2002, 3, T after the ID.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,pvpRewardItemTID);
			Nettention.Proud.Marshaler.Write(__msg,pvpRanking);
			Nettention.Proud.Marshaler.Write(__msg,pvpParticipateItemTID);
			// pvpParticipateCnt is the only short in this message. A receiver that reads it as int
			// would also misread calPvPTicks, which comes right after it.
			Nettention.Proud.Marshaler.Write(__msg,pvpParticipateCnt);
			// calPvPTicks is written last as a long, without conversion.
			Nettention.Proud.Marshaler.Write(__msg,calPvPTicks);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			// Returns the send result for the single host.
			return RmiSend(__remotes,rmiContext,__msg,RmiName_GetPvPRewardRet, RmiID_GetPvPRewardRet);
		}

		// GetPvPRewardRet의 호출자
		public  bool GetPvPRewardRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//에러코드
			int pvpRewardItemTID,//PVP보상아이템
			int pvpRanking,//PVP랭킹
			int pvpParticipateItemTID,//PVP참여아이템
			short pvpParticipateCnt,//PVP횟수
			long calPvPTicks)//클라이언트에서 연산용 PvP시간
		{
			// Host-array form. The same six fields go to every listed host.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// ID 3574, shared with the single-host form.
			Nettention.Proud.RmiID RmiID_GetPvPRewardRet = (Nettention.Proud.RmiID)3574;
			__msg.Write(RmiID_GetPvPRewardRet);
			// Same field order as the single-host overload. The two must change together.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,pvpRewardItemTID);
			Nettention.Proud.Marshaler.Write(__msg,pvpRanking);
			Nettention.Proud.Marshaler.Write(__msg,pvpParticipateItemTID);
			Nettention.Proud.Marshaler.Write(__msg,pvpParticipateCnt);
			Nettention.Proud.Marshaler.Write(__msg,calPvPTicks);
			// One message sent to all of remotes.
			return RmiSend(remotes,rmiContext,__msg,RmiName_GetPvPRewardRet, RmiID_GetPvPRewardRet);
		}

		// NotifyClearPvPRankingTicksRet의 호출자
		public  bool NotifyClearPvPRankingTicksRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			long clearPvPRankingTicks)//PvP Ranking 초기화, 0이면 초기화 안함.
		{
			// Builds the ranking-reset notice. Its payload is a single long.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3575 routes to NotifyClearPvPRankingTicksRet.
			Nettention.Proud.RmiID RmiID_NotifyClearPvPRankingTicksRet = (Nettention.Proud.RmiID)3575;
			__msg.Write(RmiID_NotifyClearPvPRankingTicksRet);
			// The value is written as given, 0 included. Any special meaning of 0 is applied by
			// the receiver, not by this code.
			Nettention.Proud.Marshaler.Write(__msg,clearPvPRankingTicks);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			// Returns RmiSend's result.
			return RmiSend(__remotes,rmiContext,__msg,RmiName_NotifyClearPvPRankingTicksRet, RmiID_NotifyClearPvPRankingTicksRet);
		}

		// NotifyClearPvPRankingTicksRet의 호출자
		public  bool NotifyClearPvPRankingTicksRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			long clearPvPRankingTicks)//PvP Ranking 초기화, 0이면 초기화 안함.
		{
			// Host-array form of the reset notice. It suits telling many players about one reset
			// in a single call.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Same ID 3575.
			Nettention.Proud.RmiID RmiID_NotifyClearPvPRankingTicksRet = (Nettention.Proud.RmiID)3575;
			__msg.Write(RmiID_NotifyClearPvPRankingTicksRet);
			// One long is the whole payload, identical for every host.
			Nettention.Proud.Marshaler.Write(__msg,clearPvPRankingTicks);
			// Sent once to all hosts in remotes.
			return RmiSend(remotes,rmiContext,__msg,RmiName_NotifyClearPvPRankingTicksRet, RmiID_NotifyClearPvPRankingTicksRet);
		}

		// RestartPvPRet의 호출자
		public  bool RestartPvPRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode)//에러코드
		{
			// Builds the PvP restart result, which carries only an error code.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3576 routes to RestartPvPRet.
			Nettention.Proud.RmiID RmiID_RestartPvPRet = (Nettention.Proud.RmiID)3576;
			__msg.Write(RmiID_RestartPvPRet);
			// errorCode is the entire payload after the ID.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			// Single-host send; the result comes back from RmiSend.
			return RmiSend(__remotes,rmiContext,__msg,RmiName_RestartPvPRet, RmiID_RestartPvPRet);
		}

		// RestartPvPRet의 호출자
		public  bool RestartPvPRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode)//에러코드
		{
			// Host-array form of the restart result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID RmiID_RestartPvPRet = (Nettention.Proud.RmiID)3576;
			__msg.Write(RmiID_RestartPvPRet);
			// Same single-int payload for every host.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RestartPvPRet, RmiID_RestartPvPRet);
		}

		// RequestPvPInviteAsk의 호출자
		public  bool RequestPvPInviteAsk(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			Nettention.Proud.HostID roomGroupId,//PvP Room 네트워크 그룹
			int invitorAccountUID,//PvP Invite 동료 UID
			string invitorNick,
			string invitorRedisChannel,
			string playPvPChannel)
		{
			// Builds the PvP invitation prompt. It mixes a HostID, an int and three strings.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3577 routes to RequestPvPInviteAsk.
			Nettention.Proud.RmiID RmiID_RequestPvPInviteAsk = (Nettention.Proud.RmiID)3577;
			__msg.Write(RmiID_RequestPvPInviteAsk);
			// roomGroupId is written as data inside the message; it is not used as a send target.
			// Only remote decides who receives this.
			Nettention.Proud.Marshaler.Write(__msg,roomGroupId);
			// invitorAccountUID follows the HostID as an int.
			Nettention.Proud.Marshaler.Write(__msg,invitorAccountUID);
			// The three strings come last, in the order invitorNick, invitorRedisChannel,
			// playPvPChannel. How a null or empty string is encoded is left to Marshaler.Write.
			Nettention.Proud.Marshaler.Write(__msg,invitorNick);
			Nettention.Proud.Marshaler.Write(__msg,invitorRedisChannel);
			Nettention.Proud.Marshaler.Write(__msg,playPvPChannel);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			// Returns the send result for the invited host.
			return RmiSend(__remotes,rmiContext,__msg,RmiName_RequestPvPInviteAsk, RmiID_RequestPvPInviteAsk);
		}

		// RequestPvPInviteAsk의 호출자
		public  bool RequestPvPInviteAsk(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			Nettention.Proud.HostID roomGroupId,//PvP Room 네트워크 그룹
			int invitorAccountUID,//PvP Invite 동료 UID
			string invitorNick,
			string invitorRedisChannel,
			string playPvPChannel)
		{
			// Host-array form, for sending one invitation prompt to several hosts at once.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Same ID 3577.
			Nettention.Proud.RmiID RmiID_RequestPvPInviteAsk = (Nettention.Proud.RmiID)3577;
			__msg.Write(RmiID_RequestPvPInviteAsk);
			// Same order of HostID, int and three strings as the single-host form.
			Nettention.Proud.Marshaler.Write(__msg,roomGroupId);
			Nettention.Proud.Marshaler.Write(__msg,invitorAccountUID);
			Nettention.Proud.Marshaler.Write(__msg,invitorNick);
			Nettention.Proud.Marshaler.Write(__msg,invitorRedisChannel);
			Nettention.Proud.Marshaler.Write(__msg,playPvPChannel);
			// Every host in remotes gets the same invitor details and channels.
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestPvPInviteAsk, RmiID_RequestPvPInviteAsk);
		}

		// RequestFriendRet의 호출자
		public  bool RequestFriendRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//에러코드
			int accountUID)//요청된 UID
		{
			// Builds the friend-request result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3578 routes to RequestFriendRet.
			Nettention.Proud.RmiID RmiID_RequestFriendRet = (Nettention.Proud.RmiID)3578;
			__msg.Write(RmiID_RequestFriendRet);
			// The payload is errorCode then accountUID. AcceptFriendRet, DeleteFriendRet,
			// SendFriendShipPointRet and RejectRequestedFriendRet share this two-int layout, so
			// only the ID tells the receiver which message it is.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,accountUID);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			// Single-host send.
			return RmiSend(__remotes,rmiContext,__msg,RmiName_RequestFriendRet, RmiID_RequestFriendRet);
		}

		// RequestFriendRet의 호출자
		public  bool RequestFriendRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//에러코드
			int accountUID)//요청된 UID
		{
			// Host-array form of the friend-request result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID RmiID_RequestFriendRet = (Nettention.Proud.RmiID)3578;
			__msg.Write(RmiID_RequestFriendRet);
			// Same two ints, in the same order.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,accountUID);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestFriendRet, RmiID_RequestFriendRet);
		}

		// AcceptFriendRet의 호출자
		public  bool AcceptFriendRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//에러코드
			int accountUID)//추가된 AccountUID
		{
			// Builds the friend-accept result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3579 routes to AcceptFriendRet. Swapping this ID with a neighbour would still decode
			// cleanly but reach the wrong handler, because the layouts match.
			Nettention.Proud.RmiID RmiID_AcceptFriendRet = (Nettention.Proud.RmiID)3579;
			__msg.Write(RmiID_AcceptFriendRet);
			// errorCode first, then the accountUID that was added.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,accountUID);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_AcceptFriendRet, RmiID_AcceptFriendRet);
		}

		// AcceptFriendRet의 호출자
		public  bool AcceptFriendRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//에러코드
			int accountUID)//추가된 AccountUID
		{
			// Host-array form of the accept result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID RmiID_AcceptFriendRet = (Nettention.Proud.RmiID)3579;
			__msg.Write(RmiID_AcceptFriendRet);
			// Same errorCode-then-accountUID order.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,accountUID);
			return RmiSend(remotes,rmiContext,__msg,RmiName_AcceptFriendRet, RmiID_AcceptFriendRet);
		}

		// DeleteFriendRet의 호출자
		public  bool DeleteFriendRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//에러코드
			int accountUID)//제거된 AccountUID
		{
			// Builds the friend-delete result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3580 routes to DeleteFriendRet.
			Nettention.Proud.RmiID RmiID_DeleteFriendRet = (Nettention.Proud.RmiID)3580;
			__msg.Write(RmiID_DeleteFriendRet);
			// Same two-int layout as the other friend results.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,accountUID);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_DeleteFriendRet, RmiID_DeleteFriendRet);
		}

		// DeleteFriendRet의 호출자
		public  bool DeleteFriendRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//에러코드
			int accountUID)//제거된 AccountUID
		{
			// Host-array form of the delete result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID RmiID_DeleteFriendRet = (Nettention.Proud.RmiID)3580;
			__msg.Write(RmiID_DeleteFriendRet);
			// Same field order as the single-host form.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,accountUID);
			return RmiSend(remotes,rmiContext,__msg,RmiName_DeleteFriendRet, RmiID_DeleteFriendRet);
		}

		// SendFriendShipPointRet의 호출자
		public  bool SendFriendShipPointRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//에러코드
			int accountUID)//전송할 AccountUID
		{
			// Builds the friendship point result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3581 routes to SendFriendShipPointRet.
			Nettention.Proud.RmiID RmiID_SendFriendShipPointRet = (Nettention.Proud.RmiID)3581;
			__msg.Write(RmiID_SendFriendShipPointRet);
			// errorCode then accountUID, the same as the neighbouring friend messages.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,accountUID);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_SendFriendShipPointRet, RmiID_SendFriendShipPointRet);
		}

		// SendFriendShipPointRet의 호출자
		public  bool SendFriendShipPointRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//에러코드
			int accountUID)//전송할 AccountUID
		{
			// Host-array form of the friendship point result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID RmiID_SendFriendShipPointRet = (Nettention.Proud.RmiID)3581;
			__msg.Write(RmiID_SendFriendShipPointRet);
			// Same two ints for every host.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,accountUID);
			return RmiSend(remotes,rmiContext,__msg,RmiName_SendFriendShipPointRet, RmiID_SendFriendShipPointRet);
		}

		// FrinedListRet의 호출자
		public  bool FrinedListRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//에러코드
			System.Collections.Generic.List<Shared.FriendData> friendList,//친구리스트
			System.Collections.Generic.List<Shared.FriendData> requestList,//친구요청리스트
			System.Collections.Generic.List<Shared.FriendData> recommendList,//친구추천리스트
			System.Collections.Generic.List<Shared.CharacterData> FriendRankingList,//전체랭킹리스트
			System.Collections.Generic.List<int> myRequestFriendList)//친구요청보낸 리스트
		{
			// Builds the friend list reply, the only message here that carries several
			// collections.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3582 routes to FrinedListRet.
			Nettention.Proud.RmiID RmiID_FrinedListRet = (Nettention.Proud.RmiID)3582;
			__msg.Write(RmiID_FrinedListRet);
			// errorCode goes through Nettention's Marshaler, while every list goes through
			// Shared.DataMarshaler. That class must provide a Write for each list type used here,
			// or this will not compile.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			// Lists are written in parameter order: friendList, requestList, recommendList,
			// FriendRankingList, myRequestFriendList. The receiver must read them back in this
			// order and as these element types.
			Shared.DataMarshaler.Write(__msg,friendList);
			Shared.DataMarshaler.Write(__msg,requestList);
			Shared.DataMarshaler.Write(__msg,recommendList);
			// FriendRankingList holds Shared.CharacterData, not FriendData, so its element
			// encoding differs from the three lists before it.
			Shared.DataMarshaler.Write(__msg,FriendRankingList);
			// myRequestFriendList is a list of plain ints and comes last.
			Shared.DataMarshaler.Write(__msg,myRequestFriendList);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			// Single-host send of the full list set.
			return RmiSend(__remotes,rmiContext,__msg,RmiName_FrinedListRet, RmiID_FrinedListRet);
		}

		// FrinedListRet의 호출자
		public  bool FrinedListRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//에러코드
			System.Collections.Generic.List<Shared.FriendData> friendList,//친구리스트
			System.Collections.Generic.List<Shared.FriendData> requestList,//친구요청리스트
			System.Collections.Generic.List<Shared.FriendData> recommendList,//친구추천리스트
			System.Collections.Generic.List<Shared.CharacterData> FriendRankingList,//전체랭킹리스트
			System.Collections.Generic.List<int> myRequestFriendList)//친구요청보낸 리스트
		{
			// Host-array form. Every host receives the same five lists, so this only fits when the
			// lists do not differ per player.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID RmiID_FrinedListRet = (Nettention.Proud.RmiID)3582;
			__msg.Write(RmiID_FrinedListRet);
			// Same write order as the single-host form, errorCode first.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Shared.DataMarshaler.Write(__msg,friendList);
			Shared.DataMarshaler.Write(__msg,requestList);
			Shared.DataMarshaler.Write(__msg,recommendList);
			Shared.DataMarshaler.Write(__msg,FriendRankingList);
			Shared.DataMarshaler.Write(__msg,myRequestFriendList);
			// One message sent to all of remotes.
			return RmiSend(remotes,rmiContext,__msg,RmiName_FrinedListRet, RmiID_FrinedListRet);
		}

		// SearchFriendRet의 호출자
		public  bool SearchFriendRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//에러코드
			System.Collections.Generic.List<Shared.FriendData> friendDataList)//검색한 친구 정보 리스트
		{
			// Builds the friend search reply.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3583 routes to SearchFriendRet.
			Nettention.Proud.RmiID RmiID_SearchFriendRet = (Nettention.Proud.RmiID)3583;
			__msg.Write(RmiID_SearchFriendRet);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			// How the list is encoded, including an empty or null list, is decided by
			// Shared.DataMarshaler.
			Shared.DataMarshaler.Write(__msg,friendDataList);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			// Single-host send.
			return RmiSend(__remotes,rmiContext,__msg,RmiName_SearchFriendRet, RmiID_SearchFriendRet);
		}

		// SearchFriendRet의 호출자
		public  bool SearchFriendRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//에러코드
			System.Collections.Generic.List<Shared.FriendData> friendDataList)//검색한 친구 정보 리스트
		{
			// Host-array form of the search reply.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID RmiID_SearchFriendRet = (Nettention.Proud.RmiID)3583;
			__msg.Write(RmiID_SearchFriendRet);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			// Same FriendData list for every host.
			Shared.DataMarshaler.Write(__msg,friendDataList);
			return RmiSend(remotes,rmiContext,__msg,RmiName_SearchFriendRet, RmiID_SearchFriendRet);
		}

		// RejectRequestedFriendRet의 호출자
		public  bool RejectRequestedFriendRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//에러코드
			int accountUID)//요쳥거부된 AccountUID
		{
			// Builds the reject result for the player who refused a request.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3584 routes to RejectRequestedFriendRet.
			Nettention.Proud.RmiID RmiID_RejectRequestedFriendRet = (Nettention.Proud.RmiID)3584;
			__msg.Write(RmiID_RejectRequestedFriendRet);
			// errorCode then accountUID, the same layout as the other friend results.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,accountUID);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_RejectRequestedFriendRet, RmiID_RejectRequestedFriendRet);
		}

		// RejectRequestedFriendRet의 호출자
		public  bool RejectRequestedFriendRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode,//에러코드
			int accountUID)//요쳥거부된 AccountUID
		{
			// Host-array form of the reject result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID RmiID_RejectRequestedFriendRet = (Nettention.Proud.RmiID)3584;
			__msg.Write(RmiID_RejectRequestedFriendRet);
			// Same field order as the single-host overload.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,accountUID);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RejectRequestedFriendRet, RmiID_RejectRequestedFriendRet);
		}

		// NotifyRejectFriendRet의 호출자
		public  bool NotifyRejectFriendRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int accountUID)//요청거부된 AccountUID
		{
			// Builds the notice of a refused friend request.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3585 routes to NotifyRejectFriendRet.
			Nettention.Proud.RmiID RmiID_NotifyRejectFriendRet = (Nettention.Proud.RmiID)3585;
			__msg.Write(RmiID_NotifyRejectFriendRet);
			// Unlike RejectRequestedFriendRet, no errorCode comes before accountUID; the payload
			// is just this one int.
			Nettention.Proud.Marshaler.Write(__msg,accountUID);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_NotifyRejectFriendRet, RmiID_NotifyRejectFriendRet);
		}

		// NotifyRejectFriendRet의 호출자
		public  bool NotifyRejectFriendRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int accountUID)//요청거부된 AccountUID
		{
			// Host-array form of the refusal notice.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID RmiID_NotifyRejectFriendRet = (Nettention.Proud.RmiID)3585;
			__msg.Write(RmiID_NotifyRejectFriendRet);
			// A single int payload, the same for every host.
			Nettention.Proud.Marshaler.Write(__msg,accountUID);
			return RmiSend(remotes,rmiContext,__msg,RmiName_NotifyRejectFriendRet, RmiID_NotifyRejectFriendRet);
		}

		// 캐릭터 치트 요청
		public  bool CheatRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode)
		{
			// Builds the cheat command result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3586 routes to CheatRet.
			Nettention.Proud.RmiID RmiID_CheatRet = (Nettention.Proud.RmiID)3586;
			__msg.Write(RmiID_CheatRet);
			// errorCode is the whole payload.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_CheatRet, RmiID_CheatRet);
		}

		// 캐릭터 치트 요청
		public  bool CheatRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode)
		{
			// Host-array form of the cheat result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID RmiID_CheatRet = (Nettention.Proud.RmiID)3586;
			__msg.Write(RmiID_CheatRet);
			// Same single int for all hosts.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			return RmiSend(remotes,rmiContext,__msg,RmiName_CheatRet, RmiID_CheatRet);
		}

		// TryReconnectRet의 호출자
		public  bool TryReconnectRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode)//에러코드
		{
			// Builds the reconnect attempt result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3587 routes to TryReconnectRet.
			Nettention.Proud.RmiID RmiID_TryReconnectRet = (Nettention.Proud.RmiID)3587;
			__msg.Write(RmiID_TryReconnectRet);
			// Only errorCode follows the ID.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_TryReconnectRet, RmiID_TryReconnectRet);
		}

		// TryReconnectRet의 호출자
		public  bool TryReconnectRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode)//에러코드
		{
			// Host-array form of the reconnect result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID RmiID_TryReconnectRet = (Nettention.Proud.RmiID)3587;
			__msg.Write(RmiID_TryReconnectRet);
			// Same single-int payload.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			return RmiSend(remotes,rmiContext,__msg,RmiName_TryReconnectRet, RmiID_TryReconnectRet);
		}

		// EntarInfiniteTowerRet의 호출자
		public  bool EntarInfiniteTowerRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode)//오류 코드
		{
			// Builds the tower entry result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3588 routes to EntarInfiniteTowerRet.
			Nettention.Proud.RmiID RmiID_EntarInfiniteTowerRet = (Nettention.Proud.RmiID)3588;
			__msg.Write(RmiID_EntarInfiniteTowerRet);
			// errorCode is the only field.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_EntarInfiniteTowerRet, RmiID_EntarInfiniteTowerRet);
		}

		// EntarInfiniteTowerRet의 호출자
		public  bool EntarInfiniteTowerRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int errorCode)//오류 코드
		{
			// Host-array form of the entry result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID RmiID_EntarInfiniteTowerRet = (Nettention.Proud.RmiID)3588;
			__msg.Write(RmiID_EntarInfiniteTowerRet);
			// Same errorCode for every listed host.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			return RmiSend(remotes,rmiContext,__msg,RmiName_EntarInfiniteTowerRet, RmiID_EntarInfiniteTowerRet);
		}

		// LeaveInfiniteTowerRet의 호출자
		public  bool LeaveInfiniteTowerRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext)//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
		{
			// Builds the tower leave reply, the one message here with no arguments beyond target
			// and context.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3589 routes to LeaveInfiniteTowerRet.
			Nettention.Proud.RmiID RmiID_LeaveInfiniteTowerRet = (Nettention.Proud.RmiID)3589;
			// Only the ID is written. The message has no fields, so the receiver reads nothing
			// after it.
			__msg.Write(RmiID_LeaveInfiniteTowerRet);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			// Single-host send of the empty-payload message.
			return RmiSend(__remotes,rmiContext,__msg,RmiName_LeaveInfiniteTowerRet, RmiID_LeaveInfiniteTowerRet);
		}

		// LeaveInfiniteTowerRet의 호출자
		public  bool LeaveInfiniteTowerRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext)//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
		{
			// Host-array form of the leave reply.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID RmiID_LeaveInfiniteTowerRet = (Nettention.Proud.RmiID)3589;
			// The ID alone makes up the message for all hosts.
			__msg.Write(RmiID_LeaveInfiniteTowerRet);
			return RmiSend(remotes,rmiContext,__msg,RmiName_LeaveInfiniteTowerRet, RmiID_LeaveInfiniteTowerRet);
		}

		// ClearInfiniteTowerStage의 호출자
		public  bool ClearInfiniteTowerStage(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int legendaryStage,//무한의 탑 전설 모드 클리어 기록 스테이지
			int difficultStage,//무한의 탑 하드 모드 클리어 기록 스테이지
			int normalStage)//무한의 탑 노멀 모드 클리어 기록 스테이지
		{
			// Builds the tower stage record message.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3590 routes to ClearInfiniteTowerStage.
			Nettention.Proud.RmiID RmiID_ClearInfiniteTowerStage = (Nettention.Proud.RmiID)3590;
			__msg.Write(RmiID_ClearInfiniteTowerStage);
			// Three ints in the order legendaryStage, difficultStage, normalStage. Nothing on the
			// wire names them, so order alone tells them apart. With 10, 25 and 40, the payload
			// after the ID is 10, 25, 40.
			Nettention.Proud.Marshaler.Write(__msg,legendaryStage);
			Nettention.Proud.Marshaler.Write(__msg,difficultStage);
			Nettention.Proud.Marshaler.Write(__msg,normalStage);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			// Single-host send.
			return RmiSend(__remotes,rmiContext,__msg,RmiName_ClearInfiniteTowerStage, RmiID_ClearInfiniteTowerStage);
		}

		// ClearInfiniteTowerStage의 호출자
		public  bool ClearInfiniteTowerStage(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int legendaryStage,//무한의 탑 전설 모드 클리어 기록 스테이지
			int difficultStage,//무한의 탑 하드 모드 클리어 기록 스테이지
			int normalStage)//무한의 탑 노멀 모드 클리어 기록 스테이지
		{
			// Host-array form of the stage record.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID RmiID_ClearInfiniteTowerStage = (Nettention.Proud.RmiID)3590;
			__msg.Write(RmiID_ClearInfiniteTowerStage);
			// Same three-int order as the single-host form.
			Nettention.Proud.Marshaler.Write(__msg,legendaryStage);
			Nettention.Proud.Marshaler.Write(__msg,difficultStage);
			Nettention.Proud.Marshaler.Write(__msg,normalStage);
			// One record sent to every host in remotes.
			return RmiSend(remotes,rmiContext,__msg,RmiName_ClearInfiniteTowerStage, RmiID_ClearInfiniteTowerStage);
		}

		// GameOverInfiniteTowerRet의 호출자
		public  bool GameOverInfiniteTowerRet(
			Nettention.Proud.HostID remote, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int gaintExp,//획득한 경험치
			int gainGold,//획득한 골드
			int clearStage,//스테이지 클리어 여부
			int clearMilliSecond)//스테이지 클리어 시간
		{
			// Builds the tower end result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 3591 routes to GameOverInfiniteTowerRet. It is the last ID in this class.
			Nettention.Proud.RmiID RmiID_GameOverInfiniteTowerRet = (Nettention.Proud.RmiID)3591;
			__msg.Write(RmiID_GameOverInfiniteTowerRet);
			// Four ints in the order gaintExp, gainGold, clearStage, clearMilliSecond.
			Nettention.Proud.Marshaler.Write(__msg,gaintExp);
			Nettention.Proud.Marshaler.Write(__msg,gainGold);
			Nettention.Proud.Marshaler.Write(__msg,clearStage);
			// clearMilliSecond is an int, so it holds at most int.MaxValue, which is 2147483647 ms
			// or about 24.8 days.
			Nettention.Proud.Marshaler.Write(__msg,clearMilliSecond);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			// Returns RmiSend's result for the single host.
			return RmiSend(__remotes,rmiContext,__msg,RmiName_GameOverInfiniteTowerRet, RmiID_GameOverInfiniteTowerRet);
		}

		// GameOverInfiniteTowerRet의 호출자
		public  bool GameOverInfiniteTowerRet(
			Nettention.Proud.HostID[] remotes, //메세지를 보낼 대상.
			Nettention.Proud.RmiContext rmiContext,//메세지 전송 옵션. Notice 혹은 noticeUnsafe를 권장한다.
			int gaintExp,//획득한 경험치
			int gainGold,//획득한 골드
			int clearStage,//스테이지 클리어 여부
			int clearMilliSecond)//스테이지 클리어 시간
		{
			// Host-array form of the end result.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID RmiID_GameOverInfiniteTowerRet = (Nettention.Proud.RmiID)3591;
			__msg.Write(RmiID_GameOverInfiniteTowerRet);
			// Same four-int order as the single-host overload.
			Nettention.Proud.Marshaler.Write(__msg,gaintExp);
			Nettention.Proud.Marshaler.Write(__msg,gainGold);
			Nettention.Proud.Marshaler.Write(__msg,clearStage);
			Nettention.Proud.Marshaler.Write(__msg,clearMilliSecond);
			// All hosts in remotes receive the same exp, gold, stage and time values.
			return RmiSend(remotes,rmiContext,__msg,RmiName_GameOverInfiniteTowerRet, RmiID_GameOverInfiniteTowerRet);
		}
	}
}
