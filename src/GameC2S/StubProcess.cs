/*
 * Decodes each game request from a client and passes it to the member of the same name on this
 * partial Stub. For a known ID, ProcessReceivedMessage reads the arguments in the order the sender
 * wrote them and has core.PostCheckReadMessage check the read. It then logs the arguments through
 * NotifyCallFromStub if enabled, wraps the call in BeforeRmiInvocation and AfterRmiInvocation when
 * profiling is on, and times it in milliseconds. A handler that returns false only raises
 * ShowNotImplementedRmiWarning, and the message still counts as handled. An ID with no case
 * restores the read position and returns false.
 */
using System;
using Nettention.Proud;

namespace GameC2S
{
	public partial class Stub : Nettention.Proud.RmiStub
	{
		/// <summary>
		/// Reads the RMI ID, then the fields of that message in the order the proxy wrote them, and
		/// hands them to the handler field of the same name. Returns false, with the read position
		/// put back, for an ID that is not in this stub's list.
		/// </summary>
		public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa, object hostTag)
		{
			// Read once here and reused for the warning, both profiling summaries and the handler
			// call; rmiContext.sentFrom takes pa.RemoteHostID again below.
			Nettention.Proud.HostID remote = pa.RemoteHostID;
			// HostID_None only produces ShowUnknownHostIDWarning. Decoding and dispatch continue
			// as for any other sender.
			if (remote == Nettention.Proud.HostID.HostID_None)
				ShowUnknownHostIDWarning(remote);

			Nettention.Proud.Message packet = pa.ReadOnlyMessage;
			// Kept so that both refusing exits can return the message with its read position
			// untouched.
			int messageOriginalOffset = packet.ReadOffset;

			Nettention.Proud.RmiID rmiID = 0;
			// If not even the ID can be read, the message goes back unread and false is returned
			// before a context is made.
			if (!packet.Read(out rmiID))
			{
				packet.ReadOffset = messageOriginalOffset;
				return false;
			}
			// Built once per message. It carries the sender, the relay flag, the caller's hostTag
			// and the encryption and compression modes into the handler.
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;

			// Switches on the ID's ushort value. Each case label casts its Common constant to
			// match, and an ID without a case falls through to default.
			switch ((ushort)rmiID)
			{
			// The keep-alive carries nothing after the ID, so the handler receives only the sender
			// and the context. Every case below runs the same steps in the same order: read the
			// fields, check the read, log, write the before-summary, start the clock, call the
			// handler, warn on false, write the after-summary and return true.
			case (ushort)Common.RmiID_NotifyKeepAlive:
				{

					// Runs after the last field and before logging or the handler, so the library
					// checks exactly what this case read. Here that is the ID alone.
					core.PostCheckReadMessage(packet, RmiName_NotifyKeepAlive);
					if (enableNotifyCallFromStub)
					{
						// With no fields the logged argument text stays empty. In cases with
						// fields, each value is appended followed by a comma.
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_NotifyKeepAlive, RmiName_NotifyKeepAlive, strLog);
					}

					// The before-summary is built only while profiling is on. It records the ID,
					// name, sender and hostTag, but none of the arguments.
					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_NotifyKeepAlive;
						summary.rmiName = RmiName_NotifyKeepAlive;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					// Taken whether or not profiling is on, and read again only when the
					// after-summary is built.
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = NotifyKeepAlive(remote, rmiContext);
					// A false return only brings the not-implemented warning. Nothing is undone,
					// and the case still returns true.
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyKeepAlive);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_NotifyKeepAlive;
						summary.rmiName = RmiName_NotifyKeepAlive;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						// Elapsed time covers the handler and, when it returned false, the warning
						// as well. A call started at tick 5000 and finished at 5012 reports 12.
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				// True tells the caller the message was consumed here, whatever the handler
				// returned.
				return true;
			// A single byte, roomType, follows the ID and goes to the handler unconverted. Being a
			// byte it can hold only 0 to 255. With roomType 2 the log text is "2,".
			case (ushort)Common.RmiID_ChangeStateStoryBookReq:
				{
					byte roomType;
					Nettention.Proud.Marshaler.Read(packet, out roomType);

					core.PostCheckReadMessage(packet, RmiName_ChangeStateStoryBookReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += roomType + ",";
						NotifyCallFromStub(Common.RmiID_ChangeStateStoryBookReq, RmiName_ChangeStateStoryBookReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ChangeStateStoryBookReq;
						summary.rmiName = RmiName_ChangeStateStoryBookReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ChangeStateStoryBookReq(remote, rmiContext, roomType);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ChangeStateStoryBookReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ChangeStateStoryBookReq;
						summary.rmiName = RmiName_ChangeStateStoryBookReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Its one field is a HostID, sbsHostID, read with the same Marshaler as the plain
			// numbers. It is passed on as written. The case neither compares it with the sender in
			// remote nor checks that such a host exists.
			case (ushort)Common.RmiID_OutStoryBookServerReq:
				{
					Nettention.Proud.HostID sbsHostID;
					Nettention.Proud.Marshaler.Read(packet, out sbsHostID);

					core.PostCheckReadMessage(packet, RmiName_OutStoryBookServerReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += sbsHostID + ",";
						NotifyCallFromStub(Common.RmiID_OutStoryBookServerReq, RmiName_OutStoryBookServerReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_OutStoryBookServerReq;
						summary.rmiName = RmiName_OutStoryBookServerReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = OutStoryBookServerReq(remote, rmiContext, sbsHostID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_OutStoryBookServerReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_OutStoryBookServerReq;
						summary.rmiName = RmiName_OutStoryBookServerReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Three fields in a fixed order: int bookTID, bool isParty, int sbsRemoteID. If the
			// writer used another order, isParty and sbsRemoteID would be read from the wrong
			// place and the handler would get mixed-up values.
			case (ushort)Common.RmiID_CreateRoomReq:
				{
					int bookTID;
					Nettention.Proud.Marshaler.Read(packet, out bookTID);
					bool isParty;
					Nettention.Proud.Marshaler.Read(packet, out isParty);
					int sbsRemoteID;
					Nettention.Proud.Marshaler.Read(packet, out sbsRemoteID);

					core.PostCheckReadMessage(packet, RmiName_CreateRoomReq);
					if (enableNotifyCallFromStub)
					{
						// With bookTID 101, isParty true and sbsRemoteID 7, the log text is
						// "101,True,7,". A bool is appended as True or False.
						string strLog = string.Empty;
						strLog += bookTID + ",";
						strLog += isParty + ",";
						strLog += sbsRemoteID + ",";
						NotifyCallFromStub(Common.RmiID_CreateRoomReq, RmiName_CreateRoomReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_CreateRoomReq;
						summary.rmiName = RmiName_CreateRoomReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler gets remote and rmiContext first, then the three fields in the
					// order they were read.
					bool __ret = CreateRoomReq(remote, rmiContext, bookTID, isParty, sbsRemoteID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CreateRoomReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_CreateRoomReq;
						summary.rmiName = RmiName_CreateRoomReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The same as CreateRoomReq without the bool: int bookTID, then int sbsRemoteID. Both
			// are ints, so a swapped order on one side would raise no read error; the handler
			// would simply receive the two values exchanged.
			case (ushort)Common.RmiID_CreateRaidReq:
				{
					int bookTID;
					Nettention.Proud.Marshaler.Read(packet, out bookTID);
					int sbsRemoteID;
					Nettention.Proud.Marshaler.Read(packet, out sbsRemoteID);

					core.PostCheckReadMessage(packet, RmiName_CreateRaidReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += bookTID + ",";
						strLog += sbsRemoteID + ",";
						NotifyCallFromStub(Common.RmiID_CreateRaidReq, RmiName_CreateRaidReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_CreateRaidReq;
						summary.rmiName = RmiName_CreateRaidReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = CreateRaidReq(remote, rmiContext, bookTID, sbsRemoteID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CreateRaidReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_CreateRaidReq;
						summary.rmiName = RmiName_CreateRaidReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, bookTID, handed to the handler as read. This case checks nothing about its
			// value.
			case (ushort)Common.RmiID_ResetBookDataForRoomReq:
				{
					int bookTID;
					Nettention.Proud.Marshaler.Read(packet, out bookTID);

					core.PostCheckReadMessage(packet, RmiName_ResetBookDataForRoomReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += bookTID + ",";
						NotifyCallFromStub(Common.RmiID_ResetBookDataForRoomReq, RmiName_ResetBookDataForRoomReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ResetBookDataForRoomReq;
						summary.rmiName = RmiName_ResetBookDataForRoomReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ResetBookDataForRoomReq(remote, rmiContext, bookTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ResetBookDataForRoomReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ResetBookDataForRoomReq;
						summary.rmiName = RmiName_ResetBookDataForRoomReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Reads int trgAccountUID, then bool isFriend. The stub passes the flag through
			// without branching on it, so any difference between the two kinds is up to the
			// handler.
			case (ushort)Common.RmiID_InviteRoomFriendOrGuildReq:
				{
					int trgAccountUID;
					Nettention.Proud.Marshaler.Read(packet, out trgAccountUID);
					bool isFriend;
					Nettention.Proud.Marshaler.Read(packet, out isFriend);

					core.PostCheckReadMessage(packet, RmiName_InviteRoomFriendOrGuildReq);
					if (enableNotifyCallFromStub)
					{
						// For trgAccountUID 55 and isFriend false, the log text is "55,False,".
						string strLog = string.Empty;
						strLog += trgAccountUID + ",";
						strLog += isFriend + ",";
						NotifyCallFromStub(Common.RmiID_InviteRoomFriendOrGuildReq, RmiName_InviteRoomFriendOrGuildReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_InviteRoomFriendOrGuildReq;
						summary.rmiName = RmiName_InviteRoomFriendOrGuildReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = InviteRoomFriendOrGuildReq(remote, rmiContext, trgAccountUID, isFriend);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_InviteRoomFriendOrGuildReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_InviteRoomFriendOrGuildReq;
						summary.rmiName = RmiName_InviteRoomFriendOrGuildReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A reply with four fields in order: int reqAccountUID, int Reply, string sbsChannel,
			// int reason. reason is read only after the string, so any disagreement about how the
			// string was written also shifts reason.
			case (ushort)Common.RmiID_JoinRoomFriendRes:
				{
					int reqAccountUID;
					Nettention.Proud.Marshaler.Read(packet, out reqAccountUID);
					int Reply;
					Nettention.Proud.Marshaler.Read(packet, out Reply);
					string sbsChannel;
					Nettention.Proud.Marshaler.Read(packet, out sbsChannel);
					int reason;
					Nettention.Proud.Marshaler.Read(packet, out reason);

					core.PostCheckReadMessage(packet, RmiName_JoinRoomFriendRes);
					if (enableNotifyCallFromStub)
					{
						// With reqAccountUID 12, Reply 1, sbsChannel "ch1" and reason 0, the log
						// text is "12,1,ch1,0,". A channel name that contains a comma would make
						// the fields impossible to tell apart in this text.
						string strLog = string.Empty;
						strLog += reqAccountUID + ",";
						strLog += Reply + ",";
						strLog += sbsChannel + ",";
						strLog += reason + ",";
						NotifyCallFromStub(Common.RmiID_JoinRoomFriendRes, RmiName_JoinRoomFriendRes, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_JoinRoomFriendRes;
						summary.rmiName = RmiName_JoinRoomFriendRes;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = JoinRoomFriendRes(remote, rmiContext, reqAccountUID, Reply, sbsChannel, reason);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_JoinRoomFriendRes);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_JoinRoomFriendRes;
						summary.rmiName = RmiName_JoinRoomFriendRes;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int roomID, then int remainderCount, passed as read. Neither is checked for zero or
			// negative values here.
			case (ushort)Common.RmiID_StartAutoMatchingReq:
				{
					int roomID;
					Nettention.Proud.Marshaler.Read(packet, out roomID);
					int remainderCount;
					Nettention.Proud.Marshaler.Read(packet, out remainderCount);

					core.PostCheckReadMessage(packet, RmiName_StartAutoMatchingReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += roomID + ",";
						strLog += remainderCount + ",";
						NotifyCallFromStub(Common.RmiID_StartAutoMatchingReq, RmiName_StartAutoMatchingReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_StartAutoMatchingReq;
						summary.rmiName = RmiName_StartAutoMatchingReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = StartAutoMatchingReq(remote, rmiContext, roomID, remainderCount);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_StartAutoMatchingReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_StartAutoMatchingReq;
						summary.rmiName = RmiName_StartAutoMatchingReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Three ints: bookTID, GoodsType and GoodsTID. GoodsType comes as a plain int and is
			// not turned into an enum, so the handler receives whatever number the client wrote.
			case (ushort)Common.RmiID_BuyStageBuffShopGoodsReq:
				{
					int bookTID;
					Nettention.Proud.Marshaler.Read(packet, out bookTID);
					int GoodsType;
					Nettention.Proud.Marshaler.Read(packet, out GoodsType);
					int GoodsTID;
					Nettention.Proud.Marshaler.Read(packet, out GoodsTID);

					core.PostCheckReadMessage(packet, RmiName_BuyStageBuffShopGoodsReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += bookTID + ",";
						strLog += GoodsType + ",";
						strLog += GoodsTID + ",";
						NotifyCallFromStub(Common.RmiID_BuyStageBuffShopGoodsReq, RmiName_BuyStageBuffShopGoodsReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_BuyStageBuffShopGoodsReq;
						summary.rmiName = RmiName_BuyStageBuffShopGoodsReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = BuyStageBuffShopGoodsReq(remote, rmiContext, bookTID, GoodsType, GoodsTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_BuyStageBuffShopGoodsReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_BuyStageBuffShopGoodsReq;
						summary.rmiName = RmiName_BuyStageBuffShopGoodsReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload. The read check follows the ID directly, and the handler learns only who
			// sent the request.
			case (ushort)Common.RmiID_SelectPageRewardReq:
				{

					core.PostCheckReadMessage(packet, RmiName_SelectPageRewardReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_SelectPageRewardReq, RmiName_SelectPageRewardReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_SelectPageRewardReq;
						summary.rmiName = RmiName_SelectPageRewardReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = SelectPageRewardReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SelectPageRewardReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_SelectPageRewardReq;
						summary.rmiName = RmiName_SelectPageRewardReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The order is int bookDetailTID, byte roomType, int sbsRemoteID. roomType is a byte
			// here, as in ChangeStateStoryBookReq, while the IDs on either side are ints. For
			// 3001, 1 and 9 the log text is "3001,1,9,".
			case (ushort)Common.RmiID_StoryBookQuickJoinReq:
				{
					int bookDetailTID;
					Nettention.Proud.Marshaler.Read(packet, out bookDetailTID);
					byte roomType;
					Nettention.Proud.Marshaler.Read(packet, out roomType);
					int sbsRemoteID;
					Nettention.Proud.Marshaler.Read(packet, out sbsRemoteID);

					core.PostCheckReadMessage(packet, RmiName_StoryBookQuickJoinReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += bookDetailTID + ",";
						strLog += roomType + ",";
						strLog += sbsRemoteID + ",";
						NotifyCallFromStub(Common.RmiID_StoryBookQuickJoinReq, RmiName_StoryBookQuickJoinReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_StoryBookQuickJoinReq;
						summary.rmiName = RmiName_StoryBookQuickJoinReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = StoryBookQuickJoinReq(remote, rmiContext, bookDetailTID, roomType, sbsRemoteID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_StoryBookQuickJoinReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_StoryBookQuickJoinReq;
						summary.rmiName = RmiName_StoryBookQuickJoinReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int accountUID, then byte jobClass. The account number comes from the message body
			// rather than from remote, and this case does not relate the two; the handler receives
			// both.
			case (ushort)Common.RmiID_CreateCharacterReq:
				{
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);
					byte jobClass;
					Nettention.Proud.Marshaler.Read(packet, out jobClass);

					core.PostCheckReadMessage(packet, RmiName_CreateCharacterReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUID + ",";
						// jobClass is logged as its number. A jobClass of 2 with accountUID 40
						// gives "40,2,".
						strLog += jobClass + ",";
						NotifyCallFromStub(Common.RmiID_CreateCharacterReq, RmiName_CreateCharacterReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_CreateCharacterReq;
						summary.rmiName = RmiName_CreateCharacterReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = CreateCharacterReq(remote, rmiContext, accountUID, jobClass);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CreateCharacterReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_CreateCharacterReq;
						summary.rmiName = RmiName_CreateCharacterReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// An empty request: only the ID is consumed before the handler runs, and the logged
			// argument text is always empty.
			case (ushort)Common.RmiID_GetCharacterListReq:
				{

					core.PostCheckReadMessage(packet, RmiName_GetCharacterListReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_GetCharacterListReq, RmiName_GetCharacterListReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_GetCharacterListReq;
						summary.rmiName = RmiName_GetCharacterListReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = GetCharacterListReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetCharacterListReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_GetCharacterListReq;
						summary.rmiName = RmiName_GetCharacterListReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Carries one int, charUID, which reaches the handler unchanged.
			case (ushort)Common.RmiID_SelectCharReq:
				{
					int charUID;
					Nettention.Proud.Marshaler.Read(packet, out charUID);

					core.PostCheckReadMessage(packet, RmiName_SelectCharReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += charUID + ",";
						NotifyCallFromStub(Common.RmiID_SelectCharReq, RmiName_SelectCharReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_SelectCharReq;
						summary.rmiName = RmiName_SelectCharReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = SelectCharReq(remote, rmiContext, charUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SelectCharReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_SelectCharReq;
						summary.rmiName = RmiName_SelectCharReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No body. The handler can tell who asked only through remote and rmiContext.sentFrom,
			// both of which come from pa.RemoteHostID.
			case (ushort)Common.RmiID_ChangeStateSelectCharReq:
				{

					core.PostCheckReadMessage(packet, RmiName_ChangeStateSelectCharReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_ChangeStateSelectCharReq, RmiName_ChangeStateSelectCharReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ChangeStateSelectCharReq;
						summary.rmiName = RmiName_ChangeStateSelectCharReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ChangeStateSelectCharReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ChangeStateSelectCharReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ChangeStateSelectCharReq;
						summary.rmiName = RmiName_ChangeStateSelectCharReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// channelIndex is a byte, so only 0 to 255 can be asked for. The chat proxy's
			// ChangeChannelReq writes an int tarChannel instead; that belongs to the separate
			// ChattingC2S message set and is not read by this case.
			case (ushort)Common.RmiID_ChangeChannelReq:
				{
					byte channelIndex;
					Nettention.Proud.Marshaler.Read(packet, out channelIndex);

					core.PostCheckReadMessage(packet, RmiName_ChangeChannelReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += channelIndex + ",";
						NotifyCallFromStub(Common.RmiID_ChangeChannelReq, RmiName_ChangeChannelReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ChangeChannelReq;
						summary.rmiName = RmiName_ChangeChannelReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ChangeChannelReq(remote, rmiContext, channelIndex);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ChangeChannelReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ChangeChannelReq;
						summary.rmiName = RmiName_ChangeChannelReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No fields after the ID. Profiling summaries are still built for it when profiling is
			// enabled.
			case (ushort)Common.RmiID_LoadMailReq:
				{

					core.PostCheckReadMessage(packet, RmiName_LoadMailReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_LoadMailReq, RmiName_LoadMailReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_LoadMailReq;
						summary.rmiName = RmiName_LoadMailReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = LoadMailReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_LoadMailReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_LoadMailReq;
						summary.rmiName = RmiName_LoadMailReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single string, command, passed as is. This case does no parsing or filtering, and
			// the whole text goes into the call log when that log is on.
			case (ushort)Common.RmiID_CheatReq:
				{
					string command;
					Nettention.Proud.Marshaler.Read(packet, out command);

					core.PostCheckReadMessage(packet, RmiName_CheatReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += command + ",";
						NotifyCallFromStub(Common.RmiID_CheatReq, RmiName_CheatReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_CheatReq;
						summary.rmiName = RmiName_CheatReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = CheatReq(remote, rmiContext, command);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CheatReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_CheatReq;
						summary.rmiName = RmiName_CheatReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int recvAccountID, then string comment. Fields are joined with commas and not
			// escaped, so a comment "a,b" for account 5 logs as "5,a,b,", which cannot be told
			// apart from three fields.
			case (ushort)Common.RmiID_SendMailReq:
				{
					int recvAccountID;
					Nettention.Proud.Marshaler.Read(packet, out recvAccountID);
					string comment;
					Nettention.Proud.Marshaler.Read(packet, out comment);

					core.PostCheckReadMessage(packet, RmiName_SendMailReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += recvAccountID + ",";
						strLog += comment + ",";
						NotifyCallFromStub(Common.RmiID_SendMailReq, RmiName_SendMailReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_SendMailReq;
						summary.rmiName = RmiName_SendMailReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = SendMailReq(remote, rmiContext, recvAccountID, comment);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SendMailReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_SendMailReq;
						summary.rmiName = RmiName_SendMailReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, mailUID.
			case (ushort)Common.RmiID_DeleteMailReq:
				{
					int mailUID;
					Nettention.Proud.Marshaler.Read(packet, out mailUID);

					core.PostCheckReadMessage(packet, RmiName_DeleteMailReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += mailUID + ",";
						NotifyCallFromStub(Common.RmiID_DeleteMailReq, RmiName_DeleteMailReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_DeleteMailReq;
						summary.rmiName = RmiName_DeleteMailReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = DeleteMailReq(remote, rmiContext, mailUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_DeleteMailReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_DeleteMailReq;
						summary.rmiName = RmiName_DeleteMailReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Same layout as DeleteMailReq, a lone int mailUID, but with its own ID. The two cases
			// differ only in which member they call.
			case (ushort)Common.RmiID_DetachMailItemReq:
				{
					int mailUID;
					Nettention.Proud.Marshaler.Read(packet, out mailUID);

					core.PostCheckReadMessage(packet, RmiName_DetachMailItemReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += mailUID + ",";
						NotifyCallFromStub(Common.RmiID_DetachMailItemReq, RmiName_DetachMailItemReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_DetachMailItemReq;
						summary.rmiName = RmiName_DetachMailItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = DetachMailItemReq(remote, rmiContext, mailUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_DetachMailItemReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_DetachMailItemReq;
						summary.rmiName = RmiName_DetachMailItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One byte, mailType, instead of a mail UID, so the request names a kind of mail
			// rather than a single mail. Its range is 0 to 255.
			case (ushort)Common.RmiID_AllDetachMailItemReq:
				{
					byte mailType;
					Nettention.Proud.Marshaler.Read(packet, out mailType);

					core.PostCheckReadMessage(packet, RmiName_AllDetachMailItemReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += mailType + ",";
						NotifyCallFromStub(Common.RmiID_AllDetachMailItemReq, RmiName_AllDetachMailItemReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_AllDetachMailItemReq;
						summary.rmiName = RmiName_AllDetachMailItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = AllDetachMailItemReq(remote, rmiContext, mailType);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_AllDetachMailItemReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_AllDetachMailItemReq;
						summary.rmiName = RmiName_AllDetachMailItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload, so the read check comes straight after the ID.
			case (ushort)Common.RmiID_ReadMailAllReq:
				{

					core.PostCheckReadMessage(packet, RmiName_ReadMailAllReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_ReadMailAllReq, RmiName_ReadMailAllReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ReadMailAllReq;
						summary.rmiName = RmiName_ReadMailAllReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ReadMailAllReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ReadMailAllReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ReadMailAllReq;
						summary.rmiName = RmiName_ReadMailAllReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, tableId, passed on under that name.
			case (ushort)Common.RmiID_BuyItemReq:
				{
					int tableId;
					Nettention.Proud.Marshaler.Read(packet, out tableId);

					core.PostCheckReadMessage(packet, RmiName_BuyItemReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += tableId + ",";
						NotifyCallFromStub(Common.RmiID_BuyItemReq, RmiName_BuyItemReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_BuyItemReq;
						summary.rmiName = RmiName_BuyItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = BuyItemReq(remote, rmiContext, tableId);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_BuyItemReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_BuyItemReq;
						summary.rmiName = RmiName_BuyItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Reads a whole List<Shared.SellItemInfo> through Shared.DataMarshaler, which sets how
			// the count and the elements are laid out.
			case (ushort)Common.RmiID_SellItemReq:
				{
					System.Collections.Generic.List<Shared.SellItemInfo> sellItemList;
					Shared.DataMarshaler.Read(packet, out sellItemList);

					core.PostCheckReadMessage(packet, RmiName_SellItemReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// Appends the list object itself. List<T>.ToString gives the type name, so
						// no item of the sale reaches the log.
						strLog += sellItemList + ",";
						NotifyCallFromStub(Common.RmiID_SellItemReq, RmiName_SellItemReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_SellItemReq;
						summary.rmiName = RmiName_SellItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = SellItemReq(remote, rmiContext, sellItemList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SellItemReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_SellItemReq;
						summary.rmiName = RmiName_SellItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int equtiItemUID (spelled so), then byte equipPos. EquipCostumeItemReq reads the
			// same two types in the same order, so the two requests differ only by ID.
			case (ushort)Common.RmiID_EquipItemReq:
				{
					int equtiItemUID;
					Nettention.Proud.Marshaler.Read(packet, out equtiItemUID);
					byte equipPos;
					Nettention.Proud.Marshaler.Read(packet, out equipPos);

					core.PostCheckReadMessage(packet, RmiName_EquipItemReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += equtiItemUID + ",";
						strLog += equipPos + ",";
						NotifyCallFromStub(Common.RmiID_EquipItemReq, RmiName_EquipItemReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_EquipItemReq;
						summary.rmiName = RmiName_EquipItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = EquipItemReq(remote, rmiContext, equtiItemUID, equipPos);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_EquipItemReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_EquipItemReq;
						summary.rmiName = RmiName_EquipItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Mirrors EquipItemReq: int equipItemUID, then byte equipPos, so equipPos again spans
			// only 0 to 255.
			case (ushort)Common.RmiID_EquipCostumeItemReq:
				{
					int equipItemUID;
					Nettention.Proud.Marshaler.Read(packet, out equipItemUID);
					byte equipPos;
					Nettention.Proud.Marshaler.Read(packet, out equipPos);

					core.PostCheckReadMessage(packet, RmiName_EquipCostumeItemReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += equipItemUID + ",";
						strLog += equipPos + ",";
						NotifyCallFromStub(Common.RmiID_EquipCostumeItemReq, RmiName_EquipCostumeItemReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_EquipCostumeItemReq;
						summary.rmiName = RmiName_EquipCostumeItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = EquipCostumeItemReq(remote, rmiContext, equipItemUID, equipPos);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_EquipCostumeItemReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_EquipCostumeItemReq;
						summary.rmiName = RmiName_EquipCostumeItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int itemUID, then bool isCostume. One message covers both kinds of equipment, and
			// the flag is passed on for the handler to choose between them. For 77 and false the
			// log text is "77,False,".
			case (ushort)Common.RmiID_TakeOffEquipitemReq:
				{
					int itemUID;
					Nettention.Proud.Marshaler.Read(packet, out itemUID);
					bool isCostume;
					Nettention.Proud.Marshaler.Read(packet, out isCostume);

					core.PostCheckReadMessage(packet, RmiName_TakeOffEquipitemReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += itemUID + ",";
						strLog += isCostume + ",";
						NotifyCallFromStub(Common.RmiID_TakeOffEquipitemReq, RmiName_TakeOffEquipitemReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_TakeOffEquipitemReq;
						summary.rmiName = RmiName_TakeOffEquipitemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = TakeOffEquipitemReq(remote, rmiContext, itemUID, isCostume);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_TakeOffEquipitemReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_TakeOffEquipitemReq;
						summary.rmiName = RmiName_TakeOffEquipitemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int itemUID, then a List<int> materialItems read by Shared.DataMarshaler. The int is
			// read first, so the list begins right after it.
			case (ushort)Common.RmiID_BuildUpItemReq:
				{
					int itemUID;
					Nettention.Proud.Marshaler.Read(packet, out itemUID);
					System.Collections.Generic.List<int> materialItems;
					Shared.DataMarshaler.Read(packet, out materialItems);

					core.PostCheckReadMessage(packet, RmiName_BuildUpItemReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += itemUID + ",";
						// Only the list's type name is logged, so the material UIDs do not appear
						// in this text.
						strLog += materialItems + ",";
						NotifyCallFromStub(Common.RmiID_BuildUpItemReq, RmiName_BuildUpItemReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_BuildUpItemReq;
						summary.rmiName = RmiName_BuildUpItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = BuildUpItemReq(remote, rmiContext, itemUID, materialItems);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_BuildUpItemReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_BuildUpItemReq;
						summary.rmiName = RmiName_BuildUpItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int srcItemUID, int itemJemUID, byte socket, in that order. socket is the only byte
			// and comes last.
			case (ushort)Common.RmiID_InsertJemOnSocketReq:
				{
					int srcItemUID;
					Nettention.Proud.Marshaler.Read(packet, out srcItemUID);
					int itemJemUID;
					Nettention.Proud.Marshaler.Read(packet, out itemJemUID);
					byte socket;
					Nettention.Proud.Marshaler.Read(packet, out socket);

					core.PostCheckReadMessage(packet, RmiName_InsertJemOnSocketReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += srcItemUID + ",";
						// With 10, 20 and socket 1, the log text is "10,20,1,".
						strLog += itemJemUID + ",";
						strLog += socket + ",";
						NotifyCallFromStub(Common.RmiID_InsertJemOnSocketReq, RmiName_InsertJemOnSocketReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_InsertJemOnSocketReq;
						summary.rmiName = RmiName_InsertJemOnSocketReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = InsertJemOnSocketReq(remote, rmiContext, srcItemUID, itemJemUID, socket);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_InsertJemOnSocketReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_InsertJemOnSocketReq;
						summary.rmiName = RmiName_InsertJemOnSocketReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Two ints, itemUID1 and itemUID2. The case does not refuse the same UID given twice;
			// both values go to the handler as read.
			case (ushort)Common.RmiID_JoinedItemReq:
				{
					int itemUID1;
					Nettention.Proud.Marshaler.Read(packet, out itemUID1);
					int itemUID2;
					Nettention.Proud.Marshaler.Read(packet, out itemUID2);

					core.PostCheckReadMessage(packet, RmiName_JoinedItemReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += itemUID1 + ",";
						strLog += itemUID2 + ",";
						NotifyCallFromStub(Common.RmiID_JoinedItemReq, RmiName_JoinedItemReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_JoinedItemReq;
						summary.rmiName = RmiName_JoinedItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = JoinedItemReq(remote, rmiContext, itemUID1, itemUID2);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_JoinedItemReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_JoinedItemReq;
						summary.rmiName = RmiName_JoinedItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int srcItemUID, then byte socket: the InsertJemOnSocketReq layout without the gem
			// UID.
			case (ushort)Common.RmiID_ExtractJemStoneReq:
				{
					int srcItemUID;
					Nettention.Proud.Marshaler.Read(packet, out srcItemUID);
					byte socket;
					Nettention.Proud.Marshaler.Read(packet, out socket);

					core.PostCheckReadMessage(packet, RmiName_ExtractJemStoneReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += srcItemUID + ",";
						strLog += socket + ",";
						NotifyCallFromStub(Common.RmiID_ExtractJemStoneReq, RmiName_ExtractJemStoneReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ExtractJemStoneReq;
						summary.rmiName = RmiName_ExtractJemStoneReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ExtractJemStoneReq(remote, rmiContext, srcItemUID, socket);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ExtractJemStoneReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ExtractJemStoneReq;
						summary.rmiName = RmiName_ExtractJemStoneReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, itemUID, handed on unchanged.
			case (ushort)Common.RmiID_JemStoneComposeReq:
				{
					int itemUID;
					Nettention.Proud.Marshaler.Read(packet, out itemUID);

					core.PostCheckReadMessage(packet, RmiName_JemStoneComposeReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += itemUID + ",";
						NotifyCallFromStub(Common.RmiID_JemStoneComposeReq, RmiName_JemStoneComposeReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_JemStoneComposeReq;
						summary.rmiName = RmiName_JemStoneComposeReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = JemStoneComposeReq(remote, rmiContext, itemUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_JemStoneComposeReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_JemStoneComposeReq;
						summary.rmiName = RmiName_JemStoneComposeReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, selectTID.
			case (ushort)Common.RmiID_BuyShopItemReq:
				{
					int selectTID;
					Nettention.Proud.Marshaler.Read(packet, out selectTID);

					core.PostCheckReadMessage(packet, RmiName_BuyShopItemReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += selectTID + ",";
						NotifyCallFromStub(Common.RmiID_BuyShopItemReq, RmiName_BuyShopItemReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_BuyShopItemReq;
						summary.rmiName = RmiName_BuyShopItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = BuyShopItemReq(remote, rmiContext, selectTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_BuyShopItemReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_BuyShopItemReq;
						summary.rmiName = RmiName_BuyShopItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// BuyShopItemReq's selectTID followed by an int friendAccountUID. The receiver comes
			// second, so a reader that stops after one int would leave it unread.
			case (ushort)Common.RmiID_PresentShopItemReq:
				{
					int selectTID;
					Nettention.Proud.Marshaler.Read(packet, out selectTID);
					int friendAccountUID;
					Nettention.Proud.Marshaler.Read(packet, out friendAccountUID);

					core.PostCheckReadMessage(packet, RmiName_PresentShopItemReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += selectTID + ",";
						strLog += friendAccountUID + ",";
						NotifyCallFromStub(Common.RmiID_PresentShopItemReq, RmiName_PresentShopItemReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_PresentShopItemReq;
						summary.rmiName = RmiName_PresentShopItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = PresentShopItemReq(remote, rmiContext, selectTID, friendAccountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_PresentShopItemReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_PresentShopItemReq;
						summary.rmiName = RmiName_PresentShopItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int itemUID, then byte useCount. A count above 255 cannot fit in one request, and a
			// count of 0 is passed through without a check.
			case (ushort)Common.RmiID_UseItemReq:
				{
					int itemUID;
					Nettention.Proud.Marshaler.Read(packet, out itemUID);
					byte useCount;
					Nettention.Proud.Marshaler.Read(packet, out useCount);

					core.PostCheckReadMessage(packet, RmiName_UseItemReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += itemUID + ",";
						strLog += useCount + ",";
						NotifyCallFromStub(Common.RmiID_UseItemReq, RmiName_UseItemReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_UseItemReq;
						summary.rmiName = RmiName_UseItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = UseItemReq(remote, rmiContext, itemUID, useCount);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UseItemReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_UseItemReq;
						summary.rmiName = RmiName_UseItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Two ints, itemUID_1 then itemUID_2: the same shape as JoinedItemReq but a different
			// ID and handler.
			case (ushort)Common.RmiID_ItemComposeReq:
				{
					int itemUID_1;
					Nettention.Proud.Marshaler.Read(packet, out itemUID_1);
					int itemUID_2;
					Nettention.Proud.Marshaler.Read(packet, out itemUID_2);

					core.PostCheckReadMessage(packet, RmiName_ItemComposeReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += itemUID_1 + ",";
						strLog += itemUID_2 + ",";
						NotifyCallFromStub(Common.RmiID_ItemComposeReq, RmiName_ItemComposeReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ItemComposeReq;
						summary.rmiName = RmiName_ItemComposeReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ItemComposeReq(remote, rmiContext, itemUID_1, itemUID_2);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ItemComposeReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ItemComposeReq;
						summary.rmiName = RmiName_ItemComposeReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single string, email, passed as read. This case checks nothing about its format.
			case (ushort)Common.RmiID_CheckSameEmailReq:
				{
					string email;
					Nettention.Proud.Marshaler.Read(packet, out email);

					core.PostCheckReadMessage(packet, RmiName_CheckSameEmailReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += email + ",";
						NotifyCallFromStub(Common.RmiID_CheckSameEmailReq, RmiName_CheckSameEmailReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_CheckSameEmailReq;
						summary.rmiName = RmiName_CheckSameEmailReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = CheckSameEmailReq(remote, rmiContext, email);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CheckSameEmailReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_CheckSameEmailReq;
						summary.rmiName = RmiName_CheckSameEmailReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single string, nickName, passed to the handler unchanged.
			case (ushort)Common.RmiID_CheckSameNickNameReq:
				{
					string nickName;
					Nettention.Proud.Marshaler.Read(packet, out nickName);

					core.PostCheckReadMessage(packet, RmiName_CheckSameNickNameReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += nickName + ",";
						NotifyCallFromStub(Common.RmiID_CheckSameNickNameReq, RmiName_CheckSameNickNameReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_CheckSameNickNameReq;
						summary.rmiName = RmiName_CheckSameNickNameReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = CheckSameNickNameReq(remote, rmiContext, nickName);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CheckSameNickNameReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_CheckSameNickNameReq;
						summary.rmiName = RmiName_CheckSameNickNameReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Three strings in order: email, pwd, nickName. All three are strings, so a read order
			// different from the writer's goes unnoticed and the values land in the wrong
			// parameters.
			case (ushort)Common.RmiID_CreateAccountIdReq:
				{
					string email;
					Nettention.Proud.Marshaler.Read(packet, out email);
					string pwd;
					Nettention.Proud.Marshaler.Read(packet, out pwd);
					string nickName;
					Nettention.Proud.Marshaler.Read(packet, out nickName);

					core.PostCheckReadMessage(packet, RmiName_CreateAccountIdReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += email + ",";
						strLog += pwd + ",";
						strLog += nickName + ",";
						NotifyCallFromStub(Common.RmiID_CreateAccountIdReq, RmiName_CreateAccountIdReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_CreateAccountIdReq;
						summary.rmiName = RmiName_CreateAccountIdReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = CreateAccountIdReq(remote, rmiContext, email, pwd, nickName);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CreateAccountIdReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_CreateAccountIdReq;
						summary.rmiName = RmiName_CreateAccountIdReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// string snsId, then byte loginType. UserSNSLoginReq, ChangeGuestToSnsIdReq and
			// TestStressLoginReq read the same pair in the same order.
			case (ushort)Common.RmiID_CreateSNSAccountIdReq:
				{
					string snsId;
					Nettention.Proud.Marshaler.Read(packet, out snsId);
					byte loginType;
					Nettention.Proud.Marshaler.Read(packet, out loginType);

					core.PostCheckReadMessage(packet, RmiName_CreateSNSAccountIdReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += snsId + ",";
						strLog += loginType + ",";
						NotifyCallFromStub(Common.RmiID_CreateSNSAccountIdReq, RmiName_CreateSNSAccountIdReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_CreateSNSAccountIdReq;
						summary.rmiName = RmiName_CreateSNSAccountIdReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = CreateSNSAccountIdReq(remote, rmiContext, snsId, loginType);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CreateSNSAccountIdReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_CreateSNSAccountIdReq;
						summary.rmiName = RmiName_CreateSNSAccountIdReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Two strings, email then pwd, both handed on as read.
			case (ushort)Common.RmiID_UserLoginReq:
				{
					string email;
					Nettention.Proud.Marshaler.Read(packet, out email);
					string pwd;
					Nettention.Proud.Marshaler.Read(packet, out pwd);

					core.PostCheckReadMessage(packet, RmiName_UserLoginReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += email + ",";
						strLog += pwd + ",";
						NotifyCallFromStub(Common.RmiID_UserLoginReq, RmiName_UserLoginReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_UserLoginReq;
						summary.rmiName = RmiName_UserLoginReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = UserLoginReq(remote, rmiContext, email, pwd);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UserLoginReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_UserLoginReq;
						summary.rmiName = RmiName_UserLoginReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The same pair as CreateSNSAccountIdReq, string snsId then byte loginType, sent to
			// its own handler.
			case (ushort)Common.RmiID_UserSNSLoginReq:
				{
					string snsId;
					Nettention.Proud.Marshaler.Read(packet, out snsId);
					byte loginType;
					Nettention.Proud.Marshaler.Read(packet, out loginType);

					core.PostCheckReadMessage(packet, RmiName_UserSNSLoginReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += snsId + ",";
						strLog += loginType + ",";
						NotifyCallFromStub(Common.RmiID_UserSNSLoginReq, RmiName_UserSNSLoginReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_UserSNSLoginReq;
						summary.rmiName = RmiName_UserSNSLoginReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = UserSNSLoginReq(remote, rmiContext, snsId, loginType);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UserSNSLoginReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_UserSNSLoginReq;
						summary.rmiName = RmiName_UserSNSLoginReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// string nickName, then int accountUID. Here the string comes first, while
			// CreateCharacterReq puts the account first.
			case (ushort)Common.RmiID_CreateNickNameReq:
				{
					string nickName;
					Nettention.Proud.Marshaler.Read(packet, out nickName);
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_CreateNickNameReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += nickName + ",";
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.RmiID_CreateNickNameReq, RmiName_CreateNickNameReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_CreateNickNameReq;
						summary.rmiName = RmiName_CreateNickNameReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = CreateNickNameReq(remote, rmiContext, nickName, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CreateNickNameReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_CreateNickNameReq;
						summary.rmiName = RmiName_CreateNickNameReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Same layout as CreateNickNameReq, with the parameter spelled nickname; only the ID
			// and the handler differ.
			case (ushort)Common.RmiID_NewCreateNickNameReq:
				{
					string nickname;
					Nettention.Proud.Marshaler.Read(packet, out nickname);
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_NewCreateNickNameReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += nickname + ",";
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.RmiID_NewCreateNickNameReq, RmiName_NewCreateNickNameReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_NewCreateNickNameReq;
						summary.rmiName = RmiName_NewCreateNickNameReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = NewCreateNickNameReq(remote, rmiContext, nickname, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NewCreateNickNameReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_NewCreateNickNameReq;
						summary.rmiName = RmiName_NewCreateNickNameReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, accountUID, read from the body and passed with the sender's remote.
			case (ushort)Common.RmiID_NewUserLoginReq:
				{
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_NewUserLoginReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.RmiID_NewUserLoginReq, RmiName_NewUserLoginReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_NewUserLoginReq;
						summary.rmiName = RmiName_NewUserLoginReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = NewUserLoginReq(remote, rmiContext, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NewUserLoginReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_NewUserLoginReq;
						summary.rmiName = RmiName_NewUserLoginReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int togetherPetUID, then byte equipPos: the same int-then-byte shape as
			// EquipItemReq.
			case (ushort)Common.RmiID_PetTogetherReq:
				{
					int togetherPetUID;
					Nettention.Proud.Marshaler.Read(packet, out togetherPetUID);
					byte equipPos;
					Nettention.Proud.Marshaler.Read(packet, out equipPos);

					core.PostCheckReadMessage(packet, RmiName_PetTogetherReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += togetherPetUID + ",";
						strLog += equipPos + ",";
						NotifyCallFromStub(Common.RmiID_PetTogetherReq, RmiName_PetTogetherReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_PetTogetherReq;
						summary.rmiName = RmiName_PetTogetherReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = PetTogetherReq(remote, rmiContext, togetherPetUID, equipPos);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_PetTogetherReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_PetTogetherReq;
						summary.rmiName = RmiName_PetTogetherReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No body. The handler receives only the sender and the context.
			case (ushort)Common.RmiID_TakeOffSubPetReq:
				{

					core.PostCheckReadMessage(packet, RmiName_TakeOffSubPetReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_TakeOffSubPetReq, RmiName_TakeOffSubPetReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_TakeOffSubPetReq;
						summary.rmiName = RmiName_TakeOffSubPetReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = TakeOffSubPetReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_TakeOffSubPetReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_TakeOffSubPetReq;
						summary.rmiName = RmiName_TakeOffSubPetReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, srcPetUID.
			case (ushort)Common.RmiID_UpgradePetReq:
				{
					int srcPetUID;
					Nettention.Proud.Marshaler.Read(packet, out srcPetUID);

					core.PostCheckReadMessage(packet, RmiName_UpgradePetReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += srcPetUID + ",";
						NotifyCallFromStub(Common.RmiID_UpgradePetReq, RmiName_UpgradePetReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_UpgradePetReq;
						summary.rmiName = RmiName_UpgradePetReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = UpgradePetReq(remote, rmiContext, srcPetUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpgradePetReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_UpgradePetReq;
						summary.rmiName = RmiName_UpgradePetReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A List<int> of pet UIDs read through Shared.DataMarshaler. The log shows only the
			// list's type name, not the UIDs.
			case (ushort)Common.RmiID_ReturnPetToStoryReq:
				{
					System.Collections.Generic.List<int> srcPetUIDList;
					Shared.DataMarshaler.Read(packet, out srcPetUIDList);

					core.PostCheckReadMessage(packet, RmiName_ReturnPetToStoryReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += srcPetUIDList + ",";
						NotifyCallFromStub(Common.RmiID_ReturnPetToStoryReq, RmiName_ReturnPetToStoryReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ReturnPetToStoryReq;
						summary.rmiName = RmiName_ReturnPetToStoryReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ReturnPetToStoryReq(remote, rmiContext, srcPetUIDList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ReturnPetToStoryReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ReturnPetToStoryReq;
						summary.rmiName = RmiName_ReturnPetToStoryReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The pet counterpart of InsertJemOnSocketReq: int srcPetUID, int itemJemUID, byte
			// socket, in the same order.
			case (ushort)Common.RmiID_InsertJemOnSocketToPetReq:
				{
					int srcPetUID;
					Nettention.Proud.Marshaler.Read(packet, out srcPetUID);
					int itemJemUID;
					Nettention.Proud.Marshaler.Read(packet, out itemJemUID);
					byte socket;
					Nettention.Proud.Marshaler.Read(packet, out socket);

					core.PostCheckReadMessage(packet, RmiName_InsertJemOnSocketToPetReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += srcPetUID + ",";
						strLog += itemJemUID + ",";
						strLog += socket + ",";
						NotifyCallFromStub(Common.RmiID_InsertJemOnSocketToPetReq, RmiName_InsertJemOnSocketToPetReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_InsertJemOnSocketToPetReq;
						summary.rmiName = RmiName_InsertJemOnSocketToPetReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = InsertJemOnSocketToPetReq(remote, rmiContext, srcPetUID, itemJemUID, socket);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_InsertJemOnSocketToPetReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_InsertJemOnSocketToPetReq;
						summary.rmiName = RmiName_InsertJemOnSocketToPetReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The pet counterpart of ExtractJemStoneReq: int srcPetUID, then byte socket.
			case (ushort)Common.RmiID_ExtractJemStoneToPetReq:
				{
					int srcPetUID;
					Nettention.Proud.Marshaler.Read(packet, out srcPetUID);
					byte socket;
					Nettention.Proud.Marshaler.Read(packet, out socket);

					core.PostCheckReadMessage(packet, RmiName_ExtractJemStoneToPetReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += srcPetUID + ",";
						strLog += socket + ",";
						NotifyCallFromStub(Common.RmiID_ExtractJemStoneToPetReq, RmiName_ExtractJemStoneToPetReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ExtractJemStoneToPetReq;
						summary.rmiName = RmiName_ExtractJemStoneToPetReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ExtractJemStoneToPetReq(remote, rmiContext, srcPetUID, socket);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ExtractJemStoneToPetReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ExtractJemStoneToPetReq;
						summary.rmiName = RmiName_ExtractJemStoneToPetReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, srcPetUID, the same payload as UpgradePetReq under another ID.
			case (ushort)Common.RmiID_StrengthenPetReq:
				{
					int srcPetUID;
					Nettention.Proud.Marshaler.Read(packet, out srcPetUID);

					core.PostCheckReadMessage(packet, RmiName_StrengthenPetReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += srcPetUID + ",";
						NotifyCallFromStub(Common.RmiID_StrengthenPetReq, RmiName_StrengthenPetReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_StrengthenPetReq;
						summary.rmiName = RmiName_StrengthenPetReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = StrengthenPetReq(remote, rmiContext, srcPetUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_StrengthenPetReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_StrengthenPetReq;
						summary.rmiName = RmiName_StrengthenPetReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Two ints, srcPetUID_1 then srcPetUID_2. Nothing here stops the same pet from being
			// named twice.
			case (ushort)Common.RmiID_PetCompositeReq:
				{
					int srcPetUID_1;
					Nettention.Proud.Marshaler.Read(packet, out srcPetUID_1);
					int srcPetUID_2;
					Nettention.Proud.Marshaler.Read(packet, out srcPetUID_2);

					core.PostCheckReadMessage(packet, RmiName_PetCompositeReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += srcPetUID_1 + ",";
						strLog += srcPetUID_2 + ",";
						NotifyCallFromStub(Common.RmiID_PetCompositeReq, RmiName_PetCompositeReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_PetCompositeReq;
						summary.rmiName = RmiName_PetCompositeReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = PetCompositeReq(remote, rmiContext, srcPetUID_1, srcPetUID_2);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_PetCompositeReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_PetCompositeReq;
						summary.rmiName = RmiName_PetCompositeReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int srcPetUID, then a List<Shared.CommodityItem> named comsumeItems, read through
			// Shared.DataMarshaler after the int.
			case (ushort)Common.RmiID_UsePetItemReq:
				{
					int srcPetUID;
					Nettention.Proud.Marshaler.Read(packet, out srcPetUID);
					System.Collections.Generic.List<Shared.CommodityItem> comsumeItems;
					Shared.DataMarshaler.Read(packet, out comsumeItems);

					core.PostCheckReadMessage(packet, RmiName_UsePetItemReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += srcPetUID + ",";
						// As with every list here, the log shows the type name rather than the
						// items consumed.
						strLog += comsumeItems + ",";
						NotifyCallFromStub(Common.RmiID_UsePetItemReq, RmiName_UsePetItemReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_UsePetItemReq;
						summary.rmiName = RmiName_UsePetItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = UsePetItemReq(remote, rmiContext, srcPetUID, comsumeItems);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UsePetItemReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_UsePetItemReq;
						summary.rmiName = RmiName_UsePetItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, petItemCombineTID.
			case (ushort)Common.RmiID_CombinePetItemReq:
				{
					int petItemCombineTID;
					Nettention.Proud.Marshaler.Read(packet, out petItemCombineTID);

					core.PostCheckReadMessage(packet, RmiName_CombinePetItemReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += petItemCombineTID + ",";
						NotifyCallFromStub(Common.RmiID_CombinePetItemReq, RmiName_CombinePetItemReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_CombinePetItemReq;
						summary.rmiName = RmiName_CombinePetItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = CombinePetItemReq(remote, rmiContext, petItemCombineTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CombinePetItemReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_CombinePetItemReq;
						summary.rmiName = RmiName_CombinePetItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, petCreateTableTID.
			case (ushort)Common.RmiID_CreatePetByCollectionReq:
				{
					int petCreateTableTID;
					Nettention.Proud.Marshaler.Read(packet, out petCreateTableTID);

					core.PostCheckReadMessage(packet, RmiName_CreatePetByCollectionReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += petCreateTableTID + ",";
						NotifyCallFromStub(Common.RmiID_CreatePetByCollectionReq, RmiName_CreatePetByCollectionReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_CreatePetByCollectionReq;
						summary.rmiName = RmiName_CreatePetByCollectionReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = CreatePetByCollectionReq(remote, rmiContext, petCreateTableTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CreatePetByCollectionReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_CreatePetByCollectionReq;
						summary.rmiName = RmiName_CreatePetByCollectionReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, petTID, handed on unchanged.
			case (ushort)Common.RmiID_CreatePetByRubyReq:
				{
					int petTID;
					Nettention.Proud.Marshaler.Read(packet, out petTID);

					core.PostCheckReadMessage(packet, RmiName_CreatePetByRubyReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += petTID + ",";
						NotifyCallFromStub(Common.RmiID_CreatePetByRubyReq, RmiName_CreatePetByRubyReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_CreatePetByRubyReq;
						summary.rmiName = RmiName_CreatePetByRubyReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = CreatePetByRubyReq(remote, rmiContext, petTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CreatePetByRubyReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_CreatePetByRubyReq;
						summary.rmiName = RmiName_CreatePetByRubyReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// byte deckNo, then List<int> petUIDLIst. The byte comes first, so the list read
			// starts just after the deck number.
			case (ushort)Common.RmiID_SetPetPvPDeckReq:
				{
					byte deckNo;
					Nettention.Proud.Marshaler.Read(packet, out deckNo);
					System.Collections.Generic.List<int> petUIDLIst;
					Shared.DataMarshaler.Read(packet, out petUIDLIst);

					core.PostCheckReadMessage(packet, RmiName_SetPetPvPDeckReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += deckNo + ",";
						strLog += petUIDLIst + ",";
						NotifyCallFromStub(Common.RmiID_SetPetPvPDeckReq, RmiName_SetPetPvPDeckReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_SetPetPvPDeckReq;
						summary.rmiName = RmiName_SetPetPvPDeckReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = SetPetPvPDeckReq(remote, rmiContext, deckNo, petUIDLIst);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SetPetPvPDeckReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_SetPetPvPDeckReq;
						summary.rmiName = RmiName_SetPetPvPDeckReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload after the ID.
			case (ushort)Common.RmiID_GetFriendPetRankingReq:
				{

					core.PostCheckReadMessage(packet, RmiName_GetFriendPetRankingReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_GetFriendPetRankingReq, RmiName_GetFriendPetRankingReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_GetFriendPetRankingReq;
						summary.rmiName = RmiName_GetFriendPetRankingReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = GetFriendPetRankingReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetFriendPetRankingReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_GetFriendPetRankingReq;
						summary.rmiName = RmiName_GetFriendPetRankingReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload. The handler gets only remote and rmiContext.
			case (ushort)Common.RmiID_GetPetPvPFiftyRankingReq:
				{

					core.PostCheckReadMessage(packet, RmiName_GetPetPvPFiftyRankingReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_GetPetPvPFiftyRankingReq, RmiName_GetPetPvPFiftyRankingReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_GetPetPvPFiftyRankingReq;
						summary.rmiName = RmiName_GetPetPvPFiftyRankingReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = GetPetPvPFiftyRankingReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetPetPvPFiftyRankingReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_GetPetPvPFiftyRankingReq;
						summary.rmiName = RmiName_GetPetPvPFiftyRankingReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// An empty request; the logged argument text is always empty.
			case (ushort)Common.RmiID_StartPetPvPMatchingReq:
				{

					core.PostCheckReadMessage(packet, RmiName_StartPetPvPMatchingReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_StartPetPvPMatchingReq, RmiName_StartPetPvPMatchingReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_StartPetPvPMatchingReq;
						summary.rmiName = RmiName_StartPetPvPMatchingReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = StartPetPvPMatchingReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_StartPetPvPMatchingReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_StartPetPvPMatchingReq;
						summary.rmiName = RmiName_StartPetPvPMatchingReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int petUID, then int damage. damage is a signed int, and negative values are not
			// filtered here.
			case (ushort)Common.RmiID_NotifyHitPetReq:
				{
					int petUID;
					Nettention.Proud.Marshaler.Read(packet, out petUID);
					int damage;
					Nettention.Proud.Marshaler.Read(packet, out damage);

					core.PostCheckReadMessage(packet, RmiName_NotifyHitPetReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += petUID + ",";
						// For petUID 3 and damage 150 the log text is "3,150,".
						strLog += damage + ",";
						NotifyCallFromStub(Common.RmiID_NotifyHitPetReq, RmiName_NotifyHitPetReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_NotifyHitPetReq;
						summary.rmiName = RmiName_NotifyHitPetReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = NotifyHitPetReq(remote, rmiContext, petUID, damage);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyHitPetReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_NotifyHitPetReq;
						summary.rmiName = RmiName_NotifyHitPetReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int tarPetUID, then bool isMyPet. For 8 and true the log text is "8,True,".
			case (ushort)Common.RmiID_NotifyKillPetReq:
				{
					int tarPetUID;
					Nettention.Proud.Marshaler.Read(packet, out tarPetUID);
					bool isMyPet;
					Nettention.Proud.Marshaler.Read(packet, out isMyPet);

					core.PostCheckReadMessage(packet, RmiName_NotifyKillPetReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += tarPetUID + ",";
						strLog += isMyPet + ",";
						NotifyCallFromStub(Common.RmiID_NotifyKillPetReq, RmiName_NotifyKillPetReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_NotifyKillPetReq;
						summary.rmiName = RmiName_NotifyKillPetReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = NotifyKillPetReq(remote, rmiContext, tarPetUID, isMyPet);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyKillPetReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_NotifyKillPetReq;
						summary.rmiName = RmiName_NotifyKillPetReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Two int totals, playerPetTotal_HP then tarPetTotal_HP. Both are ints, so if either
			// side reversed them the two sides' HP would be swapped without any read error.
			case (ushort)Common.RmiID_NotifyAlivePetHpReq:
				{
					int playerPetTotal_HP;
					Nettention.Proud.Marshaler.Read(packet, out playerPetTotal_HP);
					int tarPetTotal_HP;
					Nettention.Proud.Marshaler.Read(packet, out tarPetTotal_HP);

					core.PostCheckReadMessage(packet, RmiName_NotifyAlivePetHpReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += playerPetTotal_HP + ",";
						strLog += tarPetTotal_HP + ",";
						NotifyCallFromStub(Common.RmiID_NotifyAlivePetHpReq, RmiName_NotifyAlivePetHpReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_NotifyAlivePetHpReq;
						summary.rmiName = RmiName_NotifyAlivePetHpReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = NotifyAlivePetHpReq(remote, rmiContext, playerPetTotal_HP, tarPetTotal_HP);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyAlivePetHpReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_NotifyAlivePetHpReq;
						summary.rmiName = RmiName_NotifyAlivePetHpReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No body follows the ID.
			case (ushort)Common.RmiID_LeavePetPvPReq:
				{

					core.PostCheckReadMessage(packet, RmiName_LeavePetPvPReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_LeavePetPvPReq, RmiName_LeavePetPvPReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_LeavePetPvPReq;
						summary.rmiName = RmiName_LeavePetPvPReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = LeavePetPvPReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_LeavePetPvPReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_LeavePetPvPReq;
						summary.rmiName = RmiName_LeavePetPvPReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No body. It is timed and profiled like every other case.
			case (ushort)Common.RmiID_RestartPetPvPReq:
				{

					core.PostCheckReadMessage(packet, RmiName_RestartPetPvPReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_RestartPetPvPReq, RmiName_RestartPetPvPReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_RestartPetPvPReq;
						summary.rmiName = RmiName_RestartPetPvPReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = RestartPetPvPReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RestartPetPvPReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_RestartPetPvPReq;
						summary.rmiName = RmiName_RestartPetPvPReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No body. The handler runs with only the sender and the context.
			case (ushort)Common.RmiID_ResetSkillReq:
				{

					core.PostCheckReadMessage(packet, RmiName_ResetSkillReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_ResetSkillReq, RmiName_ResetSkillReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ResetSkillReq;
						summary.rmiName = RmiName_ResetSkillReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ResetSkillReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ResetSkillReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ResetSkillReq;
						summary.rmiName = RmiName_ResetSkillReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A List<int> of skill TIDs read through Shared.DataMarshaler, so one request can
			// carry any number of skills.
			case (ushort)Common.RmiID_LearnSkillReq:
				{
					System.Collections.Generic.List<int> skillTIDList;
					Shared.DataMarshaler.Read(packet, out skillTIDList);

					core.PostCheckReadMessage(packet, RmiName_LearnSkillReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += skillTIDList + ",";
						NotifyCallFromStub(Common.RmiID_LearnSkillReq, RmiName_LearnSkillReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_LearnSkillReq;
						summary.rmiName = RmiName_LearnSkillReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = LearnSkillReq(remote, rmiContext, skillTIDList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_LearnSkillReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_LearnSkillReq;
						summary.rmiName = RmiName_LearnSkillReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Same payload as LearnSkillReq, a List<int> skillTIDList. Only the ID separates
			// equipping from learning.
			case (ushort)Common.RmiID_EquipSkillReq:
				{
					System.Collections.Generic.List<int> skillTIDList;
					Shared.DataMarshaler.Read(packet, out skillTIDList);

					core.PostCheckReadMessage(packet, RmiName_EquipSkillReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += skillTIDList + ",";
						NotifyCallFromStub(Common.RmiID_EquipSkillReq, RmiName_EquipSkillReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_EquipSkillReq;
						summary.rmiName = RmiName_EquipSkillReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = EquipSkillReq(remote, rmiContext, skillTIDList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_EquipSkillReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_EquipSkillReq;
						summary.rmiName = RmiName_EquipSkillReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One byte, pvpType, passed on as a number and not converted to any enum here.
			case (ushort)Common.RmiID_StartPvPReq:
				{
					byte pvpType;
					Nettention.Proud.Marshaler.Read(packet, out pvpType);

					core.PostCheckReadMessage(packet, RmiName_StartPvPReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += pvpType + ",";
						NotifyCallFromStub(Common.RmiID_StartPvPReq, RmiName_StartPvPReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_StartPvPReq;
						summary.rmiName = RmiName_StartPvPReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = StartPvPReq(remote, rmiContext, pvpType);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_StartPvPReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_StartPvPReq;
						summary.rmiName = RmiName_StartPvPReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload after the ID.
			case (ushort)Common.RmiID_GetPvPRankingReq:
				{

					core.PostCheckReadMessage(packet, RmiName_GetPvPRankingReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_GetPvPRankingReq, RmiName_GetPvPRankingReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_GetPvPRankingReq;
						summary.rmiName = RmiName_GetPvPRankingReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = GetPvPRankingReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetPvPRankingReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_GetPvPRankingReq;
						summary.rmiName = RmiName_GetPvPRankingReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// HostID roomGroupId, int friendAccountUID, bool isFriend. Like OutStoryBookServerReq
			// it carries a HostID in the body, taken exactly as the client wrote it.
			case (ushort)Common.RmiID_PvPInviteFriendOrGuildReq:
				{
					Nettention.Proud.HostID roomGroupId;
					Nettention.Proud.Marshaler.Read(packet, out roomGroupId);
					int friendAccountUID;
					Nettention.Proud.Marshaler.Read(packet, out friendAccountUID);
					bool isFriend;
					Nettention.Proud.Marshaler.Read(packet, out isFriend);

					core.PostCheckReadMessage(packet, RmiName_PvPInviteFriendOrGuildReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// The HostID is appended by its ToString and the bool as True or False,
						// for example "...,9001,True,".
						strLog += roomGroupId + ",";
						strLog += friendAccountUID + ",";
						strLog += isFriend + ",";
						NotifyCallFromStub(Common.RmiID_PvPInviteFriendOrGuildReq, RmiName_PvPInviteFriendOrGuildReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_PvPInviteFriendOrGuildReq;
						summary.rmiName = RmiName_PvPInviteFriendOrGuildReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = PvPInviteFriendOrGuildReq(remote, rmiContext, roomGroupId, friendAccountUID, isFriend);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_PvPInviteFriendOrGuildReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_PvPInviteFriendOrGuildReq;
						summary.rmiName = RmiName_PvPInviteFriendOrGuildReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The widest reply here: HostID roomGroupId, bool isInvite, int invitorAccountUID, the
			// two strings invitorChannel and playPvPChannel, then int reason. The two strings sit
			// side by side and share a type, so their order must match the writer exactly or the
			// channels swap.
			case (ushort)Common.RmiID_RequestPvPInviteRes:
				{
					Nettention.Proud.HostID roomGroupId;
					Nettention.Proud.Marshaler.Read(packet, out roomGroupId);
					bool isInvite;
					Nettention.Proud.Marshaler.Read(packet, out isInvite);
					int invitorAccountUID;
					Nettention.Proud.Marshaler.Read(packet, out invitorAccountUID);
					string invitorChannel;
					Nettention.Proud.Marshaler.Read(packet, out invitorChannel);
					string playPvPChannel;
					Nettention.Proud.Marshaler.Read(packet, out playPvPChannel);
					int reason;
					Nettention.Proud.Marshaler.Read(packet, out reason);

					core.PostCheckReadMessage(packet, RmiName_RequestPvPInviteRes);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += roomGroupId + ",";
						strLog += isInvite + ",";
						strLog += invitorAccountUID + ",";
						strLog += invitorChannel + ",";
						strLog += playPvPChannel + ",";
						strLog += reason + ",";
						NotifyCallFromStub(Common.RmiID_RequestPvPInviteRes, RmiName_RequestPvPInviteRes, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_RequestPvPInviteRes;
						summary.rmiName = RmiName_RequestPvPInviteRes;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// All six values go to the handler after remote and rmiContext, in the order
					// they were read.
					bool __ret = RequestPvPInviteRes(remote, rmiContext, roomGroupId, isInvite, invitorAccountUID, invitorChannel, playPvPChannel, reason);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RequestPvPInviteRes);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_RequestPvPInviteRes;
						summary.rmiName = RmiName_RequestPvPInviteRes;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload.
			case (ushort)Common.RmiID_GetPvPRewardReq:
				{

					core.PostCheckReadMessage(packet, RmiName_GetPvPRewardReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_GetPvPRewardReq, RmiName_GetPvPRewardReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_GetPvPRewardReq;
						summary.rmiName = RmiName_GetPvPRewardReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = GetPvPRewardReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetPvPRewardReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_GetPvPRewardReq;
						summary.rmiName = RmiName_GetPvPRewardReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload. The handler gets the sender and the context.
			case (ushort)Common.RmiID_RestartPvPReq:
				{

					core.PostCheckReadMessage(packet, RmiName_RestartPvPReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_RestartPvPReq, RmiName_RestartPvPReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_RestartPvPReq;
						summary.rmiName = RmiName_RestartPvPReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = RestartPvPReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RestartPvPReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_RestartPvPReq;
						summary.rmiName = RmiName_RestartPvPReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, accountUID, which names the other account. The requester is known only
			// through remote.
			case (ushort)Common.RmiID_RequestFriendReq:
				{
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_RequestFriendReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.RmiID_RequestFriendReq, RmiName_RequestFriendReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_RequestFriendReq;
						summary.rmiName = RmiName_RequestFriendReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = RequestFriendReq(remote, rmiContext, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RequestFriendReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_RequestFriendReq;
						summary.rmiName = RmiName_RequestFriendReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Same single-int layout as RequestFriendReq. AcceptFriendReq, DeleteFriendReq,
			// SendFriendShipPointReq and RejectRequestedFriendReq each read a lone accountUID and
			// differ only by ID.
			case (ushort)Common.RmiID_AcceptFriendReq:
				{
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_AcceptFriendReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.RmiID_AcceptFriendReq, RmiName_AcceptFriendReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_AcceptFriendReq;
						summary.rmiName = RmiName_AcceptFriendReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = AcceptFriendReq(remote, rmiContext, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_AcceptFriendReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_AcceptFriendReq;
						summary.rmiName = RmiName_AcceptFriendReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, accountUID. Only the ID distinguishes it from the other friend requests
			// that carry the same layout.
			case (ushort)Common.RmiID_DeleteFriendReq:
				{
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_DeleteFriendReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.RmiID_DeleteFriendReq, RmiName_DeleteFriendReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_DeleteFriendReq;
						summary.rmiName = RmiName_DeleteFriendReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = DeleteFriendReq(remote, rmiContext, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_DeleteFriendReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_DeleteFriendReq;
						summary.rmiName = RmiName_DeleteFriendReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, accountUID, passed on unchanged.
			case (ushort)Common.RmiID_SendFriendShipPointReq:
				{
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_SendFriendShipPointReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.RmiID_SendFriendShipPointReq, RmiName_SendFriendShipPointReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_SendFriendShipPointReq;
						summary.rmiName = RmiName_SendFriendShipPointReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = SendFriendShipPointReq(remote, rmiContext, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SendFriendShipPointReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_SendFriendShipPointReq;
						summary.rmiName = RmiName_SendFriendShipPointReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload after the ID.
			case (ushort)Common.RmiID_FriendListReq:
				{

					core.PostCheckReadMessage(packet, RmiName_FriendListReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_FriendListReq, RmiName_FriendListReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_FriendListReq;
						summary.rmiName = RmiName_FriendListReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = FriendListReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_FriendListReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_FriendListReq;
						summary.rmiName = RmiName_FriendListReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single string, nickName, passed on as written with no trimming or length check.
			case (ushort)Common.RmiID_SearchFriendReq:
				{
					string nickName;
					Nettention.Proud.Marshaler.Read(packet, out nickName);

					core.PostCheckReadMessage(packet, RmiName_SearchFriendReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += nickName + ",";
						NotifyCallFromStub(Common.RmiID_SearchFriendReq, RmiName_SearchFriendReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_SearchFriendReq;
						summary.rmiName = RmiName_SearchFriendReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = SearchFriendReq(remote, rmiContext, nickName);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SearchFriendReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_SearchFriendReq;
						summary.rmiName = RmiName_SearchFriendReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, accountUID: the same layout as AcceptFriendReq, which it differs from only
			// by ID.
			case (ushort)Common.RmiID_RejectRequestedFriendReq:
				{
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_RejectRequestedFriendReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.RmiID_RejectRequestedFriendReq, RmiName_RejectRequestedFriendReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_RejectRequestedFriendReq;
						summary.rmiName = RmiName_RejectRequestedFriendReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = RejectRequestedFriendReq(remote, rmiContext, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RejectRequestedFriendReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_RejectRequestedFriendReq;
						summary.rmiName = RmiName_RejectRequestedFriendReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No body. The handler runs with the sender and the context alone.
			case (ushort)Common.RmiID_TestConsumeTicketReq:
				{

					core.PostCheckReadMessage(packet, RmiName_TestConsumeTicketReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_TestConsumeTicketReq, RmiName_TestConsumeTicketReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_TestConsumeTicketReq;
						summary.rmiName = RmiName_TestConsumeTicketReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = TestConsumeTicketReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_TestConsumeTicketReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_TestConsumeTicketReq;
						summary.rmiName = RmiName_TestConsumeTicketReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, accountUID, read from the body and passed on with the sender's remote.
			case (ushort)Common.RmiID_TryReconnectReq:
				{
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_TryReconnectReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.RmiID_TryReconnectReq, RmiName_TryReconnectReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_TryReconnectReq;
						summary.rmiName = RmiName_TryReconnectReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = TryReconnectReq(remote, rmiContext, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_TryReconnectReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_TryReconnectReq;
						summary.rmiName = RmiName_TryReconnectReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int stage, then byte towerType. The ID and the handler both keep the spelling Entar.
			case (ushort)Common.RmiID_EntarInfiniteTowerReq:
				{
					int stage;
					Nettention.Proud.Marshaler.Read(packet, out stage);
					byte towerType;
					Nettention.Proud.Marshaler.Read(packet, out towerType);

					core.PostCheckReadMessage(packet, RmiName_EntarInfiniteTowerReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += stage + ",";
						// For stage 12 and towerType 1 the log text is "12,1,".
						strLog += towerType + ",";
						NotifyCallFromStub(Common.RmiID_EntarInfiniteTowerReq, RmiName_EntarInfiniteTowerReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_EntarInfiniteTowerReq;
						summary.rmiName = RmiName_EntarInfiniteTowerReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = EntarInfiniteTowerReq(remote, rmiContext, stage, towerType);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_EntarInfiniteTowerReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_EntarInfiniteTowerReq;
						summary.rmiName = RmiName_EntarInfiniteTowerReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload.
			case (ushort)Common.RmiID_LeaveInfiniteTowerReq:
				{

					core.PostCheckReadMessage(packet, RmiName_LeaveInfiniteTowerReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_LeaveInfiniteTowerReq, RmiName_LeaveInfiniteTowerReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_LeaveInfiniteTowerReq;
						summary.rmiName = RmiName_LeaveInfiniteTowerReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = LeaveInfiniteTowerReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_LeaveInfiniteTowerReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_LeaveInfiniteTowerReq;
						summary.rmiName = RmiName_LeaveInfiniteTowerReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int stage, then int gainScore, both taken from the client's message and passed on
			// unchanged.
			case (ushort)Common.RmiID_ClearInfiniteTowerStageReq:
				{
					int stage;
					Nettention.Proud.Marshaler.Read(packet, out stage);
					int gainScore;
					Nettention.Proud.Marshaler.Read(packet, out gainScore);

					core.PostCheckReadMessage(packet, RmiName_ClearInfiniteTowerStageReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += stage + ",";
						strLog += gainScore + ",";
						NotifyCallFromStub(Common.RmiID_ClearInfiniteTowerStageReq, RmiName_ClearInfiniteTowerStageReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ClearInfiniteTowerStageReq;
						summary.rmiName = RmiName_ClearInfiniteTowerStageReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ClearInfiniteTowerStageReq(remote, rmiContext, stage, gainScore);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ClearInfiniteTowerStageReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ClearInfiniteTowerStageReq;
						summary.rmiName = RmiName_ClearInfiniteTowerStageReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload after the ID.
			case (ushort)Common.RmiID_GameOverInfiniteTowerReq:
				{

					core.PostCheckReadMessage(packet, RmiName_GameOverInfiniteTowerReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_GameOverInfiniteTowerReq, RmiName_GameOverInfiniteTowerReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_GameOverInfiniteTowerReq;
						summary.rmiName = RmiName_GameOverInfiniteTowerReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = GameOverInfiniteTowerReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GameOverInfiniteTowerReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_GameOverInfiniteTowerReq;
						summary.rmiName = RmiName_GameOverInfiniteTowerReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload.
			case (ushort)Common.RmiID_GetTowerRewardReq:
				{

					core.PostCheckReadMessage(packet, RmiName_GetTowerRewardReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_GetTowerRewardReq, RmiName_GetTowerRewardReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_GetTowerRewardReq;
						summary.rmiName = RmiName_GetTowerRewardReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = GetTowerRewardReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetTowerRewardReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_GetTowerRewardReq;
						summary.rmiName = RmiName_GetTowerRewardReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload. Only the sender identifies the request.
			case (ushort)Common.RmiID_GetInfiniteRankingReq:
				{

					core.PostCheckReadMessage(packet, RmiName_GetInfiniteRankingReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_GetInfiniteRankingReq, RmiName_GetInfiniteRankingReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_GetInfiniteRankingReq;
						summary.rmiName = RmiName_GetInfiniteRankingReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = GetInfiniteRankingReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetInfiniteRankingReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_GetInfiniteRankingReq;
						summary.rmiName = RmiName_GetInfiniteRankingReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload. It differs from GetInfiniteRankingReq only by ID.
			case (ushort)Common.RmiID_GetMyInfiniteRankingReq:
				{

					core.PostCheckReadMessage(packet, RmiName_GetMyInfiniteRankingReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_GetMyInfiniteRankingReq, RmiName_GetMyInfiniteRankingReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_GetMyInfiniteRankingReq;
						summary.rmiName = RmiName_GetMyInfiniteRankingReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = GetMyInfiniteRankingReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetMyInfiniteRankingReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_GetMyInfiniteRankingReq;
						summary.rmiName = RmiName_GetMyInfiniteRankingReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int missionTID, then int targetUID.
			case (ushort)Common.RmiID_ProgressMissionReq:
				{
					int missionTID;
					Nettention.Proud.Marshaler.Read(packet, out missionTID);
					int targetUID;
					Nettention.Proud.Marshaler.Read(packet, out targetUID);

					core.PostCheckReadMessage(packet, RmiName_ProgressMissionReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += missionTID + ",";
						strLog += targetUID + ",";
						NotifyCallFromStub(Common.RmiID_ProgressMissionReq, RmiName_ProgressMissionReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ProgressMissionReq;
						summary.rmiName = RmiName_ProgressMissionReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ProgressMissionReq(remote, rmiContext, missionTID, targetUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ProgressMissionReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ProgressMissionReq;
						summary.rmiName = RmiName_ProgressMissionReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Three ints in order: questTID, aimTID, targetUID. All are ints, so a reordering on
			// one side would show up only as wrong values in the handler.
			case (ushort)Common.RmiID_ProgressQuestReq:
				{
					int questTID;
					Nettention.Proud.Marshaler.Read(packet, out questTID);
					int aimTID;
					Nettention.Proud.Marshaler.Read(packet, out aimTID);
					int targetUID;
					Nettention.Proud.Marshaler.Read(packet, out targetUID);

					core.PostCheckReadMessage(packet, RmiName_ProgressQuestReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// For 500, 501 and 0 the log text is "500,501,0,".
						strLog += questTID + ",";
						strLog += aimTID + ",";
						strLog += targetUID + ",";
						NotifyCallFromStub(Common.RmiID_ProgressQuestReq, RmiName_ProgressQuestReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ProgressQuestReq;
						summary.rmiName = RmiName_ProgressQuestReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ProgressQuestReq(remote, rmiContext, questTID, aimTID, targetUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ProgressQuestReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ProgressQuestReq;
						summary.rmiName = RmiName_ProgressQuestReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int questTID, then a List<Shared.QuestAim> read through Shared.DataMarshaler, so one
			// request can carry several aims at once.
			case (ushort)Common.RmiID_ProgressQuest_MultiAndReq:
				{
					int questTID;
					Nettention.Proud.Marshaler.Read(packet, out questTID);
					System.Collections.Generic.List<Shared.QuestAim> questAimList;
					Shared.DataMarshaler.Read(packet, out questAimList);

					core.PostCheckReadMessage(packet, RmiName_ProgressQuest_MultiAndReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += questTID + ",";
						strLog += questAimList + ",";
						NotifyCallFromStub(Common.RmiID_ProgressQuest_MultiAndReq, RmiName_ProgressQuest_MultiAndReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ProgressQuest_MultiAndReq;
						summary.rmiName = RmiName_ProgressQuest_MultiAndReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ProgressQuest_MultiAndReq(remote, rmiContext, questTID, questAimList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ProgressQuest_MultiAndReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ProgressQuest_MultiAndReq;
						summary.rmiName = RmiName_ProgressQuest_MultiAndReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, missionTID.
			case (ushort)Common.RmiID_FinishMissionReq:
				{
					int missionTID;
					Nettention.Proud.Marshaler.Read(packet, out missionTID);

					core.PostCheckReadMessage(packet, RmiName_FinishMissionReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += missionTID + ",";
						NotifyCallFromStub(Common.RmiID_FinishMissionReq, RmiName_FinishMissionReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_FinishMissionReq;
						summary.rmiName = RmiName_FinishMissionReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = FinishMissionReq(remote, rmiContext, missionTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_FinishMissionReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_FinishMissionReq;
						summary.rmiName = RmiName_FinishMissionReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, questTID.
			case (ushort)Common.RmiID_FinishQuestReq:
				{
					int questTID;
					Nettention.Proud.Marshaler.Read(packet, out questTID);

					core.PostCheckReadMessage(packet, RmiName_FinishQuestReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += questTID + ",";
						NotifyCallFromStub(Common.RmiID_FinishQuestReq, RmiName_FinishQuestReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_FinishQuestReq;
						summary.rmiName = RmiName_FinishQuestReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = FinishQuestReq(remote, rmiContext, questTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_FinishQuestReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_FinishQuestReq;
						summary.rmiName = RmiName_FinishQuestReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, bookDetailTID, which reaches the handler unchanged.
			case (ushort)Common.RmiID_CompleteAllMissionReq:
				{
					int bookDetailTID;
					Nettention.Proud.Marshaler.Read(packet, out bookDetailTID);

					core.PostCheckReadMessage(packet, RmiName_CompleteAllMissionReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += bookDetailTID + ",";
						NotifyCallFromStub(Common.RmiID_CompleteAllMissionReq, RmiName_CompleteAllMissionReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_CompleteAllMissionReq;
						summary.rmiName = RmiName_CompleteAllMissionReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = CompleteAllMissionReq(remote, rmiContext, bookDetailTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CompleteAllMissionReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_CompleteAllMissionReq;
						summary.rmiName = RmiName_CompleteAllMissionReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single string, guildName, passed on as read.
			case (ushort)Common.RmiID_CheckGuildNameReq:
				{
					string guildName;
					Nettention.Proud.Marshaler.Read(packet, out guildName);

					core.PostCheckReadMessage(packet, RmiName_CheckGuildNameReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += guildName + ",";
						NotifyCallFromStub(Common.RmiID_CheckGuildNameReq, RmiName_CheckGuildNameReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_CheckGuildNameReq;
						summary.rmiName = RmiName_CheckGuildNameReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = CheckGuildNameReq(remote, rmiContext, guildName);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CheckGuildNameReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_CheckGuildNameReq;
						summary.rmiName = RmiName_CheckGuildNameReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// string guildName, then int emblemIndex. ChangeEmblemReq sends the same int alone.
			case (ushort)Common.RmiID_CreateGuildReq:
				{
					string guildName;
					Nettention.Proud.Marshaler.Read(packet, out guildName);
					int emblemIndex;
					Nettention.Proud.Marshaler.Read(packet, out emblemIndex);

					core.PostCheckReadMessage(packet, RmiName_CreateGuildReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += guildName + ",";
						strLog += emblemIndex + ",";
						NotifyCallFromStub(Common.RmiID_CreateGuildReq, RmiName_CreateGuildReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_CreateGuildReq;
						summary.rmiName = RmiName_CreateGuildReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = CreateGuildReq(remote, rmiContext, guildName, emblemIndex);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CreateGuildReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_CreateGuildReq;
						summary.rmiName = RmiName_CreateGuildReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single string, guildName, so the guild is picked by name and not by a numeric ID.
			case (ushort)Common.RmiID_JoinGuildMemberReq:
				{
					string guildName;
					Nettention.Proud.Marshaler.Read(packet, out guildName);

					core.PostCheckReadMessage(packet, RmiName_JoinGuildMemberReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += guildName + ",";
						NotifyCallFromStub(Common.RmiID_JoinGuildMemberReq, RmiName_JoinGuildMemberReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_JoinGuildMemberReq;
						summary.rmiName = RmiName_JoinGuildMemberReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = JoinGuildMemberReq(remote, rmiContext, guildName);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_JoinGuildMemberReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_JoinGuildMemberReq;
						summary.rmiName = RmiName_JoinGuildMemberReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, accountUID.
			case (ushort)Common.RmiID_ConsentGuildMemberReq:
				{
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_ConsentGuildMemberReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.RmiID_ConsentGuildMemberReq, RmiName_ConsentGuildMemberReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ConsentGuildMemberReq;
						summary.rmiName = RmiName_ConsentGuildMemberReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ConsentGuildMemberReq(remote, rmiContext, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ConsentGuildMemberReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ConsentGuildMemberReq;
						summary.rmiName = RmiName_ConsentGuildMemberReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload.
			case (ushort)Common.RmiID_LeaveGuildReq:
				{

					core.PostCheckReadMessage(packet, RmiName_LeaveGuildReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_LeaveGuildReq, RmiName_LeaveGuildReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_LeaveGuildReq;
						summary.rmiName = RmiName_LeaveGuildReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = LeaveGuildReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_LeaveGuildReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_LeaveGuildReq;
						summary.rmiName = RmiName_LeaveGuildReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload after the ID.
			case (ushort)Common.RmiID_GetGuildInfoReq:
				{

					core.PostCheckReadMessage(packet, RmiName_GetGuildInfoReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_GetGuildInfoReq, RmiName_GetGuildInfoReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_GetGuildInfoReq;
						summary.rmiName = RmiName_GetGuildInfoReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = GetGuildInfoReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetGuildInfoReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_GetGuildInfoReq;
						summary.rmiName = RmiName_GetGuildInfoReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, emblemIndex, of the same type that CreateGuildReq sends after the guild
			// name.
			case (ushort)Common.RmiID_ChangeEmblemReq:
				{
					int emblemIndex;
					Nettention.Proud.Marshaler.Read(packet, out emblemIndex);

					core.PostCheckReadMessage(packet, RmiName_ChangeEmblemReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += emblemIndex + ",";
						NotifyCallFromStub(Common.RmiID_ChangeEmblemReq, RmiName_ChangeEmblemReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ChangeEmblemReq;
						summary.rmiName = RmiName_ChangeEmblemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ChangeEmblemReq(remote, rmiContext, emblemIndex);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ChangeEmblemReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ChangeEmblemReq;
						summary.rmiName = RmiName_ChangeEmblemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload. The handler gets only the sender and the context.
			case (ushort)Common.RmiID_GetRecommendGuildListReq:
				{

					core.PostCheckReadMessage(packet, RmiName_GetRecommendGuildListReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_GetRecommendGuildListReq, RmiName_GetRecommendGuildListReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_GetRecommendGuildListReq;
						summary.rmiName = RmiName_GetRecommendGuildListReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = GetRecommendGuildListReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetRecommendGuildListReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_GetRecommendGuildListReq;
						summary.rmiName = RmiName_GetRecommendGuildListReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single string, guildName, passed on unchanged.
			case (ushort)Common.RmiID_SearchGuildReq:
				{
					string guildName;
					Nettention.Proud.Marshaler.Read(packet, out guildName);

					core.PostCheckReadMessage(packet, RmiName_SearchGuildReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += guildName + ",";
						NotifyCallFromStub(Common.RmiID_SearchGuildReq, RmiName_SearchGuildReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_SearchGuildReq;
						summary.rmiName = RmiName_SearchGuildReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = SearchGuildReq(remote, rmiContext, guildName);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SearchGuildReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_SearchGuildReq;
						summary.rmiName = RmiName_SearchGuildReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A List<int> of account UIDs read through Shared.DataMarshaler, so several applicants
			// can be handled in one request.
			case (ushort)Common.RmiID_AllConsentGuildMemberReq:
				{
					System.Collections.Generic.List<int> accountUIDList;
					Shared.DataMarshaler.Read(packet, out accountUIDList);

					core.PostCheckReadMessage(packet, RmiName_AllConsentGuildMemberReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUIDList + ",";
						NotifyCallFromStub(Common.RmiID_AllConsentGuildMemberReq, RmiName_AllConsentGuildMemberReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_AllConsentGuildMemberReq;
						summary.rmiName = RmiName_AllConsentGuildMemberReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = AllConsentGuildMemberReq(remote, rmiContext, accountUIDList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_AllConsentGuildMemberReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_AllConsentGuildMemberReq;
						summary.rmiName = RmiName_AllConsentGuildMemberReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The same List<int> layout as AllConsentGuildMemberReq. Only the ID separates
			// accepting from rejecting.
			case (ushort)Common.RmiID_AllRejectJoinGuildMemberReq:
				{
					System.Collections.Generic.List<int> accountUIDList;
					Shared.DataMarshaler.Read(packet, out accountUIDList);

					core.PostCheckReadMessage(packet, RmiName_AllRejectJoinGuildMemberReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUIDList + ",";
						NotifyCallFromStub(Common.RmiID_AllRejectJoinGuildMemberReq, RmiName_AllRejectJoinGuildMemberReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_AllRejectJoinGuildMemberReq;
						summary.rmiName = RmiName_AllRejectJoinGuildMemberReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = AllRejectJoinGuildMemberReq(remote, rmiContext, accountUIDList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_AllRejectJoinGuildMemberReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_AllRejectJoinGuildMemberReq;
						summary.rmiName = RmiName_AllRejectJoinGuildMemberReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, accountUID, naming the member concerned.
			case (ushort)Common.RmiID_KickOutGuildMemberReq:
				{
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_KickOutGuildMemberReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.RmiID_KickOutGuildMemberReq, RmiName_KickOutGuildMemberReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_KickOutGuildMemberReq;
						summary.rmiName = RmiName_KickOutGuildMemberReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = KickOutGuildMemberReq(remote, rmiContext, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_KickOutGuildMemberReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_KickOutGuildMemberReq;
						summary.rmiName = RmiName_KickOutGuildMemberReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single string, guildNotifyMsg, logged verbatim when the call log is on.
			case (ushort)Common.RmiID_WriteGuildNotifyReq:
				{
					string guildNotifyMsg;
					Nettention.Proud.Marshaler.Read(packet, out guildNotifyMsg);

					core.PostCheckReadMessage(packet, RmiName_WriteGuildNotifyReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += guildNotifyMsg + ",";
						NotifyCallFromStub(Common.RmiID_WriteGuildNotifyReq, RmiName_WriteGuildNotifyReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_WriteGuildNotifyReq;
						summary.rmiName = RmiName_WriteGuildNotifyReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = WriteGuildNotifyReq(remote, rmiContext, guildNotifyMsg);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_WriteGuildNotifyReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_WriteGuildNotifyReq;
						summary.rmiName = RmiName_WriteGuildNotifyReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload.
			case (ushort)Common.RmiID_BreakUpGuildReq:
				{

					core.PostCheckReadMessage(packet, RmiName_BreakUpGuildReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_BreakUpGuildReq, RmiName_BreakUpGuildReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_BreakUpGuildReq;
						summary.rmiName = RmiName_BreakUpGuildReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = BreakUpGuildReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_BreakUpGuildReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_BreakUpGuildReq;
						summary.rmiName = RmiName_BreakUpGuildReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, tarAccountUID.
			case (ushort)Common.RmiID_ChangeGuildLeaderReq:
				{
					int tarAccountUID;
					Nettention.Proud.Marshaler.Read(packet, out tarAccountUID);

					core.PostCheckReadMessage(packet, RmiName_ChangeGuildLeaderReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += tarAccountUID + ",";
						NotifyCallFromStub(Common.RmiID_ChangeGuildLeaderReq, RmiName_ChangeGuildLeaderReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ChangeGuildLeaderReq;
						summary.rmiName = RmiName_ChangeGuildLeaderReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ChangeGuildLeaderReq(remote, rmiContext, tarAccountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ChangeGuildLeaderReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ChangeGuildLeaderReq;
						summary.rmiName = RmiName_ChangeGuildLeaderReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload after the ID.
			case (ushort)Common.RmiID_OpenGuildShopReq:
				{

					core.PostCheckReadMessage(packet, RmiName_OpenGuildShopReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_OpenGuildShopReq, RmiName_OpenGuildShopReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_OpenGuildShopReq;
						summary.rmiName = RmiName_OpenGuildShopReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = OpenGuildShopReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_OpenGuildShopReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_OpenGuildShopReq;
						summary.rmiName = RmiName_OpenGuildShopReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload. It is timed and profiled like the rest.
			case (ushort)Common.RmiID_RefreshGuildShopReq:
				{

					core.PostCheckReadMessage(packet, RmiName_RefreshGuildShopReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_RefreshGuildShopReq, RmiName_RefreshGuildShopReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_RefreshGuildShopReq;
						summary.rmiName = RmiName_RefreshGuildShopReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = RefreshGuildShopReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RefreshGuildShopReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_RefreshGuildShopReq;
						summary.rmiName = RmiName_RefreshGuildShopReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// int shopTID, then byte category. category spans only 0 to 255 and is not converted
			// to any enum here.
			case (ushort)Common.RmiID_BuyGuildItemReq:
				{
					int shopTID;
					Nettention.Proud.Marshaler.Read(packet, out shopTID);
					byte category;
					Nettention.Proud.Marshaler.Read(packet, out category);

					core.PostCheckReadMessage(packet, RmiName_BuyGuildItemReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += shopTID + ",";
						strLog += category + ",";
						NotifyCallFromStub(Common.RmiID_BuyGuildItemReq, RmiName_BuyGuildItemReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_BuyGuildItemReq;
						summary.rmiName = RmiName_BuyGuildItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = BuyGuildItemReq(remote, rmiContext, shopTID, category);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_BuyGuildItemReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_BuyGuildItemReq;
						summary.rmiName = RmiName_BuyGuildItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload.
			case (ushort)Common.RmiID_CancelWaitGuildMemberReq:
				{

					core.PostCheckReadMessage(packet, RmiName_CancelWaitGuildMemberReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_CancelWaitGuildMemberReq, RmiName_CancelWaitGuildMemberReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_CancelWaitGuildMemberReq;
						summary.rmiName = RmiName_CancelWaitGuildMemberReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = CancelWaitGuildMemberReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CancelWaitGuildMemberReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_CancelWaitGuildMemberReq;
						summary.rmiName = RmiName_CancelWaitGuildMemberReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, tutorialTID.
			case (ushort)Common.RmiID_ClearTutorialReq:
				{
					int tutorialTID;
					Nettention.Proud.Marshaler.Read(packet, out tutorialTID);

					core.PostCheckReadMessage(packet, RmiName_ClearTutorialReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += tutorialTID + ",";
						NotifyCallFromStub(Common.RmiID_ClearTutorialReq, RmiName_ClearTutorialReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ClearTutorialReq;
						summary.rmiName = RmiName_ClearTutorialReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ClearTutorialReq(remote, rmiContext, tutorialTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ClearTutorialReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ClearTutorialReq;
						summary.rmiName = RmiName_ClearTutorialReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single Shared.ChattingMsg read through Shared.DataMarshaler. This is the same type
			// that ChattingC2S.Proxy.SendChattingMsgReq writes with Shared.DataMarshaler.Write.
			case (ushort)Common.RmiID_SendChattingMsgReq:
				{
					Shared.ChattingMsg msg;
					Shared.DataMarshaler.Read(packet, out msg);

					core.PostCheckReadMessage(packet, RmiName_SendChattingMsgReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// The message is appended through its ToString, so what the log shows
						// depends on how Shared.ChattingMsg formats itself.
						strLog += msg + ",";
						NotifyCallFromStub(Common.RmiID_SendChattingMsgReq, RmiName_SendChattingMsgReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_SendChattingMsgReq;
						summary.rmiName = RmiName_SendChattingMsgReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = SendChattingMsgReq(remote, rmiContext, msg);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SendChattingMsgReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_SendChattingMsgReq;
						summary.rmiName = RmiName_SendChattingMsgReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload after the ID.
			case (ushort)Common.RmiID_GetGuildMsgReq:
				{

					core.PostCheckReadMessage(packet, RmiName_GetGuildMsgReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_GetGuildMsgReq, RmiName_GetGuildMsgReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_GetGuildMsgReq;
						summary.rmiName = RmiName_GetGuildMsgReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = GetGuildMsgReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetGuildMsgReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_GetGuildMsgReq;
						summary.rmiName = RmiName_GetGuildMsgReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One int, friendAccountUID, handed to the handler unchanged.
			case (ushort)Common.RmiID_GetGoogleIABDevPayloadReq:
				{
					int friendAccountUID;
					Nettention.Proud.Marshaler.Read(packet, out friendAccountUID);

					core.PostCheckReadMessage(packet, RmiName_GetGoogleIABDevPayloadReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += friendAccountUID + ",";
						NotifyCallFromStub(Common.RmiID_GetGoogleIABDevPayloadReq, RmiName_GetGoogleIABDevPayloadReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_GetGoogleIABDevPayloadReq;
						summary.rmiName = RmiName_GetGoogleIABDevPayloadReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = GetGoogleIABDevPayloadReq(remote, rmiContext, friendAccountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetGoogleIABDevPayloadReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_GetGoogleIABDevPayloadReq;
						summary.rmiName = RmiName_GetGoogleIABDevPayloadReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Two strings, inAppPurchaseData then inappDataSignature, passed on exactly as
			// written. This case checks nothing about them.
			case (ushort)Common.RmiID_GoogleIABPurchaseReq:
				{
					string inAppPurchaseData;
					Nettention.Proud.Marshaler.Read(packet, out inAppPurchaseData);
					string inappDataSignature;
					Nettention.Proud.Marshaler.Read(packet, out inappDataSignature);

					core.PostCheckReadMessage(packet, RmiName_GoogleIABPurchaseReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += inAppPurchaseData + ",";
						strLog += inappDataSignature + ",";
						NotifyCallFromStub(Common.RmiID_GoogleIABPurchaseReq, RmiName_GoogleIABPurchaseReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_GoogleIABPurchaseReq;
						summary.rmiName = RmiName_GoogleIABPurchaseReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = GoogleIABPurchaseReq(remote, rmiContext, inAppPurchaseData, inappDataSignature);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GoogleIABPurchaseReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_GoogleIABPurchaseReq;
						summary.rmiName = RmiName_GoogleIABPurchaseReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single string, receiptData, passed on as written.
			case (ushort)Common.RmiID_IOSIABPurchaseReq:
				{
					string receiptData;
					Nettention.Proud.Marshaler.Read(packet, out receiptData);

					core.PostCheckReadMessage(packet, RmiName_IOSIABPurchaseReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += receiptData + ",";
						NotifyCallFromStub(Common.RmiID_IOSIABPurchaseReq, RmiName_IOSIABPurchaseReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_IOSIABPurchaseReq;
						summary.rmiName = RmiName_IOSIABPurchaseReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = IOSIABPurchaseReq(remote, rmiContext, receiptData);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_IOSIABPurchaseReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_IOSIABPurchaseReq;
						summary.rmiName = RmiName_IOSIABPurchaseReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// string deviceID, byte osType, byte onOff. The two bytes sit next to each other, so
			// if their order changed on one side they would swap without any read error.
			case (ushort)Common.RmiID_UserDeviceIDReq:
				{
					string deviceID;
					Nettention.Proud.Marshaler.Read(packet, out deviceID);
					byte osType;
					Nettention.Proud.Marshaler.Read(packet, out osType);
					byte onOff;
					Nettention.Proud.Marshaler.Read(packet, out onOff);

					core.PostCheckReadMessage(packet, RmiName_UserDeviceIDReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += deviceID + ",";
						strLog += osType + ",";
						strLog += onOff + ",";
						NotifyCallFromStub(Common.RmiID_UserDeviceIDReq, RmiName_UserDeviceIDReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_UserDeviceIDReq;
						summary.rmiName = RmiName_UserDeviceIDReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = UserDeviceIDReq(remote, rmiContext, deviceID, osType, onOff);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UserDeviceIDReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_UserDeviceIDReq;
						summary.rmiName = RmiName_UserDeviceIDReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// string snsId, then byte loginType: the same pair as CreateSNSAccountIdReq.
			case (ushort)Common.RmiID_ChangeGuestToSnsIdReq:
				{
					string snsId;
					Nettention.Proud.Marshaler.Read(packet, out snsId);
					byte loginType;
					Nettention.Proud.Marshaler.Read(packet, out loginType);

					core.PostCheckReadMessage(packet, RmiName_ChangeGuestToSnsIdReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += snsId + ",";
						strLog += loginType + ",";
						NotifyCallFromStub(Common.RmiID_ChangeGuestToSnsIdReq, RmiName_ChangeGuestToSnsIdReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ChangeGuestToSnsIdReq;
						summary.rmiName = RmiName_ChangeGuestToSnsIdReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ChangeGuestToSnsIdReq(remote, rmiContext, snsId, loginType);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ChangeGuestToSnsIdReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ChangeGuestToSnsIdReq;
						summary.rmiName = RmiName_ChangeGuestToSnsIdReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Two strings, deviceID then rewardKey.
			case (ushort)Common.RmiID_RegisterOGPCouponReq:
				{
					string deviceID;
					Nettention.Proud.Marshaler.Read(packet, out deviceID);
					string rewardKey;
					Nettention.Proud.Marshaler.Read(packet, out rewardKey);

					core.PostCheckReadMessage(packet, RmiName_RegisterOGPCouponReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += deviceID + ",";
						strLog += rewardKey + ",";
						NotifyCallFromStub(Common.RmiID_RegisterOGPCouponReq, RmiName_RegisterOGPCouponReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_RegisterOGPCouponReq;
						summary.rmiName = RmiName_RegisterOGPCouponReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = RegisterOGPCouponReq(remote, rmiContext, deviceID, rewardKey);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RegisterOGPCouponReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_RegisterOGPCouponReq;
						summary.rmiName = RmiName_RegisterOGPCouponReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single string, coupon, passed on unchanged.
			case (ushort)Common.RmiID_RegisterCommonCouponReq:
				{
					string coupon;
					Nettention.Proud.Marshaler.Read(packet, out coupon);

					core.PostCheckReadMessage(packet, RmiName_RegisterCommonCouponReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += coupon + ",";
						NotifyCallFromStub(Common.RmiID_RegisterCommonCouponReq, RmiName_RegisterCommonCouponReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_RegisterCommonCouponReq;
						summary.rmiName = RmiName_RegisterCommonCouponReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = RegisterCommonCouponReq(remote, rmiContext, coupon);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RegisterCommonCouponReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_RegisterCommonCouponReq;
						summary.rmiName = RmiName_RegisterCommonCouponReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// byte osType, string deviceID, byte pushReceive. The order differs from
			// UserDeviceIDReq, where deviceID comes first, so the two layouts are not
			// interchangeable.
			case (ushort)Common.RmiID_AlterGameOptionReq:
				{
					byte osType;
					Nettention.Proud.Marshaler.Read(packet, out osType);
					string deviceID;
					Nettention.Proud.Marshaler.Read(packet, out deviceID);
					byte pushReceive;
					Nettention.Proud.Marshaler.Read(packet, out pushReceive);

					core.PostCheckReadMessage(packet, RmiName_AlterGameOptionReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += osType + ",";
						strLog += deviceID + ",";
						strLog += pushReceive + ",";
						NotifyCallFromStub(Common.RmiID_AlterGameOptionReq, RmiName_AlterGameOptionReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_AlterGameOptionReq;
						summary.rmiName = RmiName_AlterGameOptionReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = AlterGameOptionReq(remote, rmiContext, osType, deviceID, pushReceive);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_AlterGameOptionReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_AlterGameOptionReq;
						summary.rmiName = RmiName_AlterGameOptionReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// byte difficult, then bool isUesRuby, both names as spelled. For 2 and true the log
			// text is "2,True,".
			case (ushort)Common.RmiID_EnterDailyDungeonReq:
				{
					byte difficult;
					Nettention.Proud.Marshaler.Read(packet, out difficult);
					bool isUesRuby;
					Nettention.Proud.Marshaler.Read(packet, out isUesRuby);

					core.PostCheckReadMessage(packet, RmiName_EnterDailyDungeonReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += difficult + ",";
						strLog += isUesRuby + ",";
						NotifyCallFromStub(Common.RmiID_EnterDailyDungeonReq, RmiName_EnterDailyDungeonReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_EnterDailyDungeonReq;
						summary.rmiName = RmiName_EnterDailyDungeonReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = EnterDailyDungeonReq(remote, rmiContext, difficult, isUesRuby);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_EnterDailyDungeonReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_EnterDailyDungeonReq;
						summary.rmiName = RmiName_EnterDailyDungeonReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload.
			case (ushort)Common.RmiID_LeaveDailyDungeonReq:
				{

					core.PostCheckReadMessage(packet, RmiName_LeaveDailyDungeonReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_LeaveDailyDungeonReq, RmiName_LeaveDailyDungeonReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_LeaveDailyDungeonReq;
						summary.rmiName = RmiName_LeaveDailyDungeonReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = LeaveDailyDungeonReq(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_LeaveDailyDungeonReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_LeaveDailyDungeonReq;
						summary.rmiName = RmiName_LeaveDailyDungeonReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// One bool, isSuccess, which the log shows as True or False.
			case (ushort)Common.RmiID_ResultDailyDungeonReq:
				{
					bool isSuccess;
					Nettention.Proud.Marshaler.Read(packet, out isSuccess);

					core.PostCheckReadMessage(packet, RmiName_ResultDailyDungeonReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += isSuccess + ",";
						NotifyCallFromStub(Common.RmiID_ResultDailyDungeonReq, RmiName_ResultDailyDungeonReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_ResultDailyDungeonReq;
						summary.rmiName = RmiName_ResultDailyDungeonReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ResultDailyDungeonReq(remote, rmiContext, isSuccess);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ResultDailyDungeonReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_ResultDailyDungeonReq;
						summary.rmiName = RmiName_ResultDailyDungeonReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// No payload after the ID.
			case (ushort)Common.RmiID_GetPurchaseItemForTWM_Req:
				{

					core.PostCheckReadMessage(packet, RmiName_GetPurchaseItemForTWM_Req);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RmiID_GetPurchaseItemForTWM_Req, RmiName_GetPurchaseItemForTWM_Req, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_GetPurchaseItemForTWM_Req;
						summary.rmiName = RmiName_GetPurchaseItemForTWM_Req;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = GetPurchaseItemForTWM_Req(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetPurchaseItemForTWM_Req);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_GetPurchaseItemForTWM_Req;
						summary.rmiName = RmiName_GetPurchaseItemForTWM_Req;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Six fields in order: byte attackSystemType, int skillTID, float finalDamage, int
			// attackerType, int attackerUID, bool isCritical. The two type codes arrive as raw
			// numbers and are not converted to any enum here.
			case (ushort)Common.RmiID_CheckDamageReq:
				{
					byte attackSystemType;
					Nettention.Proud.Marshaler.Read(packet, out attackSystemType);
					int skillTID;
					Nettention.Proud.Marshaler.Read(packet, out skillTID);
					float finalDamage;
					Nettention.Proud.Marshaler.Read(packet, out finalDamage);
					int attackerType;
					Nettention.Proud.Marshaler.Read(packet, out attackerType);
					int attackerUID;
					Nettention.Proud.Marshaler.Read(packet, out attackerUID);
					bool isCritical;
					Nettention.Proud.Marshaler.Read(packet, out isCritical);

					core.PostCheckReadMessage(packet, RmiName_CheckDamageReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += attackSystemType + ",";
						strLog += skillTID + ",";
						// The float is appended with the current culture's formatting. Under a
						// comma-decimal culture, 12.5 prints as "12,5", adding one more comma to
						// the line.
						strLog += finalDamage + ",";
						strLog += attackerType + ",";
						strLog += attackerUID + ",";
						strLog += isCritical + ",";
						NotifyCallFromStub(Common.RmiID_CheckDamageReq, RmiName_CheckDamageReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_CheckDamageReq;
						summary.rmiName = RmiName_CheckDamageReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// All six values reach the handler in read order, with nothing clamped or
					// rounded.
					bool __ret = CheckDamageReq(remote, rmiContext, attackSystemType, skillTID, finalDamage, attackerType, attackerUID, isCritical);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CheckDamageReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_CheckDamageReq;
						summary.rmiName = RmiName_CheckDamageReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// string snsId, then byte loginType, the same pair as UserSNSLoginReq but with its own
			// ID and handler.
			case (ushort)Common.RmiID_TestStressLoginReq:
				{
					string snsId;
					Nettention.Proud.Marshaler.Read(packet, out snsId);
					byte loginType;
					Nettention.Proud.Marshaler.Read(packet, out loginType);

					core.PostCheckReadMessage(packet, RmiName_TestStressLoginReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += snsId + ",";
						strLog += loginType + ",";
						NotifyCallFromStub(Common.RmiID_TestStressLoginReq, RmiName_TestStressLoginReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RmiID_TestStressLoginReq;
						summary.rmiName = RmiName_TestStressLoginReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = TestStressLoginReq(remote, rmiContext, snsId, loginType);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_TestStressLoginReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RmiID_TestStressLoginReq;
						summary.rmiName = RmiName_TestStressLoginReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Every ID without a case lands here, including an ID that appears in Common.RmiIDList
			// but was never given a case.
			default:
				break;
			}
			// Restoring the offset undoes the ID read, so the message leaves exactly as it came
			// in.
			packet.ReadOffset = messageOriginalOffset;
			return false;
		}

		/// <summary>
		/// Returns Common.RmiIDList. An ID in that list with no case would still be refused by the
		/// default branch.
		/// </summary>
		public override RmiID[] GetRmiIDList { get{ return Common.RmiIDList; } }
	}
}
