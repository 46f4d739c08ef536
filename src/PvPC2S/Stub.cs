namespace PvPC2S
{
	/// <summary>
	/// Receives the room and story request messages and hands each one to an assignable delegate
	/// field. Each case in ProcessReceivedMessage has the same shape: build the context, read the
	/// arguments, check the read, optionally log, optionally profile around the handler call, then
	/// return true.
	/// </summary>
	public class Stub : Nettention.Proud.RmiStub
	{
		// stub methods
		// NotifyKeepAlive
		private const string RmiName_NotifyKeepAlive = "NotifyKeepAlive";
		// StartMatchingReq
		private const string RmiName_StartMatchingReq = "StartMatchingReq";
		// KillOtherPlayerReq
		private const string RmiName_KillOtherPlayerReq = "KillOtherPlayerReq";
		// ReturnToLobbyReq
		private const string RmiName_ReturnToLobbyReq = "ReturnToLobbyReq";
		// ReadyDoneReq
		private const string RmiName_ReadyDoneReq = "ReadyDoneReq";
		// LeaveRoomReq
		private const string RmiName_LeaveRoomReq = "LeaveRoomReq";
		// InviteReserveSlotReq
		private const string RmiName_InviteReserveSlotReq = "InviteReserveSlotReq";
		// CancelReserveSlotReq
		private const string RmiName_CancelReserveSlotReq = "CancelReserveSlotReq";
		// EnterStoryBookServerReq
		private const string RmiName_EnterStoryBookServerReq = "EnterStoryBookServerReq";
		// GoStoryBookServerReq
		private const string RmiName_GoStoryBookServerReq = "GoStoryBookServerReq";
		// LeaveStoryBookReq
		private const string RmiName_LeaveStoryBookReq = "LeaveStoryBookReq";
		// StartStoryBookReq
		private const string RmiName_StartStoryBookReq = "StartStoryBookReq";
		// EndStoryReq
		private const string RmiName_EndStoryReq = "EndStoryReq";
		// LoadingDoneReq
		private const string RmiName_LoadingDoneReq = "LoadingDoneReq";
		// KillMonsterReq
		private const string RmiName_KillMonsterReq = "KillMonsterReq";
		// GiveupStoryReq
		private const string RmiName_GiveupStoryReq = "GiveupStoryReq";
		// ResurrectionReq
		private const string RmiName_ResurrectionReq = "ResurrectionReq";
		// RoomStartCountReq
		private const string RmiName_RoomStartCountReq = "RoomStartCountReq";
		// OpenMyRoomSlotQuickJoinReq
		private const string RmiName_OpenMyRoomSlotQuickJoinReq = "OpenMyRoomSlotQuickJoinReq";
		// InviteRoomFriendOrGuildReq
		private const string RmiName_InviteRoomFriendOrGuildReq = "InviteRoomFriendOrGuildReq";
		// ReconnectStoryBookReq
		private const string RmiName_ReconnectStoryBookReq = "ReconnectStoryBookReq";

		/// <summary>
		/// Alias for the first message name. It corresponds to RmiID_First + 0, so it must stay the
		/// name of the message handled at offset 0.
		/// </summary>
		private const string RmiName_First = RmiName_NotifyKeepAlive;

		/// <summary>
		/// Base of this stub's message ID range. Every case is RmiID_First plus a fixed offset,
		/// from 0 (NotifyKeepAlive) to 20 (ReconnectStoryBookReq), so this stub answers IDs 2723
		/// through 2743. Both sides must agree on the base and on the order of the offsets.
		/// Inserting or reordering a message shifts every later ID.
		/// </summary>
		private const Nettention.Proud.RmiID RmiID_First = (Nettention.Proud.RmiID)2723;


		/// <summary>
		/// Returns true when the message ID belongs to this stub and the handler has been called.
		/// It returns true even if the handler reports false. It returns false only when the ID
		/// cannot be read or is outside this stub's range. In both false cases the read offset is
		/// put back, so whoever tries the message next sees it unread.
		/// </summary>
		public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa, object hostTag)
		{
			// Read once here and passed to every handler and summary as the sender.
			Nettention.Proud.HostID remote = pa.RemoteHostID;
			// A message from HostID_None only raises a warning. Processing continues, and the
			// handler still receives HostID_None as the remote.
			if (remote == Nettention.Proud.HostID.HostID_None)
			{
				ShowUnknownHostIDWarning(remote);
			}

			Nettention.Proud.Message msg = pa.ReadOnlyMessage;
			// Saved before anything is read, so both rejection paths can restore the message
			// exactly as it arrived.
			int rollbackReadOffset = msg.ReadOffset;
			Nettention.Proud.RmiID rmiID;

			// The ID is the first field of every message. If the message is too short to hold it,
			// nothing has been consumed that matters, and the offset is restored before the
			// message is declined.
			if (!msg.Read(out rmiID))
			{
				msg.ReadOffset = rollbackReadOffset;
				return false;
			}
			// Every recognised case ends in return true. Only an unmatched ID falls through to the
			// rollback after the switch.
			switch (rmiID)
			{

				// delegate method call by remote stub
				case RmiID_First + 0: // NotifyKeepAlive
				{
					// Context filled from the received message, so a handler can check how the
					// request arrived. That includes whether it was relayed, encrypted or
					// compressed, as well as the host tag given to this call.
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// Called after all arguments are read. NotifyKeepAlive has no arguments, so
					// the check runs right after the ID.
					core.PostCheckReadMessage(msg, RmiName_NotifyKeepAlive);

					// Diagnostic text is built only when the flag is on. A message with no
					// arguments logs an empty string.
					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						NotifyCallFromStub(RmiID_First + 0, "NotifyKeepAlive", strText);
					}

					// The before-hook runs before the timer starts, so its own cost is not counted
					// in elapsedTime.
					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 0;
						s.rmiName = "NotifyKeepAlive";
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					// The start time is taken even when profiling is off. It is only read inside
					// the later profiling block.
					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// A false result only produces a "not implemented" warning. The message still
					// counts as handled, and nothing is retried or rolled back.
					bool fOK = NotifyKeepAlive(remote, rmiContext);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning("NotifyKeepAlive");
					}

					// elapsedTime is in milliseconds and covers only the handler call and the
					// warning. A handler that takes under a millisecond shows 0.
					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 0;
						s.rmiName = "NotifyKeepAlive";
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					// The message is consumed at this point even if the handler did nothing.
					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 1: // StartMatchingReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// Arguments must be read in the same order and with the same types the sender
					// wrote them. A wrong order or width would shift every following field.
					int charUID; // [charUID] 캐릭터 고유 넘버
					Nettention.Proud.Marshaler.Read(msg,out charUID);

					// Runs only after charUID is read, so it sees the final read position of this
					// message.
					core.PostCheckReadMessage(msg, RmiName_StartMatchingReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						// Each argument is followed by a comma, so the logged text always ends
						// with one. For example, charUID 42 logs "42,".
						strText += charUID.ToString() + ",";
						NotifyCallFromStub(RmiID_First + 1, RmiName_StartMatchingReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 1;
						s.rmiName = RmiName_StartMatchingReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler gets the decoded argument together with the sender and the
					// context built above.
					bool fOK = StartMatchingReq(remote, rmiContext, charUID);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_StartMatchingReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 1;
						s.rmiName = RmiName_StartMatchingReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 2: // KillOtherPlayerReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// Read as a 4-byte int, matching the int parameter of
					// KillOtherPlayerReqDelegate.
					int dieCharUID; // [dieCharUID] 다른 플레이어를 잡음 캐릭터 고유 넘버
					Nettention.Proud.Marshaler.Read(msg,out dieCharUID);

					core.PostCheckReadMessage(msg, RmiName_KillOtherPlayerReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						strText += dieCharUID.ToString() + ",";
						NotifyCallFromStub(RmiID_First + 2, RmiName_KillOtherPlayerReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 2;
						s.rmiName = RmiName_KillOtherPlayerReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();


					bool fOK = KillOtherPlayerReq(remote, rmiContext, dieCharUID);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_KillOtherPlayerReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 2;
						s.rmiName = RmiName_KillOtherPlayerReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 3: // ReturnToLobbyReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// ReturnToLobbyReq carries no arguments, so the check follows the ID read
					// directly.
					core.PostCheckReadMessage(msg, RmiName_ReturnToLobbyReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						NotifyCallFromStub(RmiID_First + 3, RmiName_ReturnToLobbyReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 3;
						s.rmiName = RmiName_ReturnToLobbyReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();


					bool fOK = ReturnToLobbyReq(remote, rmiContext);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReturnToLobbyReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 3;
						s.rmiName = RmiName_ReturnToLobbyReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 4: // ReadyDoneReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// ReadyDoneReq carries no arguments.
					core.PostCheckReadMessage(msg, RmiName_ReadyDoneReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						NotifyCallFromStub(RmiID_First + 4, RmiName_ReadyDoneReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 4;
						s.rmiName = RmiName_ReadyDoneReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();


					bool fOK = ReadyDoneReq(remote, rmiContext);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReadyDoneReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 4;
						s.rmiName = RmiName_ReadyDoneReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 5: // LeaveRoomReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// LeaveRoomReq carries no arguments. Which room is left is not part of the
					// message.
					core.PostCheckReadMessage(msg, RmiName_LeaveRoomReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						NotifyCallFromStub(RmiID_First + 5, RmiName_LeaveRoomReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 5;
						s.rmiName = RmiName_LeaveRoomReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();


					bool fOK = LeaveRoomReq(remote, rmiContext);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_LeaveRoomReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 5;
						s.rmiName = RmiName_LeaveRoomReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 6: // InviteReserveSlotReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// The slot is one byte, so it can only range from 0 to 255. It is read before
					// friendAccountUID, and the sender must write them in that order.
					byte slot; // [slot] 캐릭터 슬롯 넘버
					Nettention.Proud.Marshaler.Read(msg,out slot);

					// Read second. Swapping this read with the slot read would misalign both
					// values.
					int friendAccountUID; // [friendAccountUID] 초대할 친구 accountUID
					Nettention.Proud.Marshaler.Read(msg,out friendAccountUID);

					core.PostCheckReadMessage(msg, RmiName_InviteReserveSlotReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						// Logged in wire order. For example, slot 2 and friend 1001 log "2,1001,".
						strText += slot.ToString() + ",";
						strText += friendAccountUID.ToString() + ",";
						NotifyCallFromStub(RmiID_First + 6, RmiName_InviteReserveSlotReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 6;
						s.rmiName = RmiName_InviteReserveSlotReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();


					// Arguments are passed in the same order they were read.
					bool fOK = InviteReserveSlotReq(remote, rmiContext, slot, friendAccountUID);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_InviteReserveSlotReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 6;
						s.rmiName = RmiName_InviteReserveSlotReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 7: // CancelReserveSlotReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// The same one-byte slot width as in InviteReserveSlotReq.
					byte slot; // [slot] 캐릭터 슬롯 넘버
					Nettention.Proud.Marshaler.Read(msg,out slot);

					core.PostCheckReadMessage(msg, RmiName_CancelReserveSlotReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						strText += slot.ToString() + ",";
						NotifyCallFromStub(RmiID_First + 7, RmiName_CancelReserveSlotReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 7;
						s.rmiName = RmiName_CancelReserveSlotReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool fOK = CancelReserveSlotReq(remote, rmiContext, slot);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_CancelReserveSlotReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 7;
						s.rmiName = RmiName_CancelReserveSlotReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 8: // EnterStoryBookServerReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// EnterStoryBookServerReq and GoStoryBookServerReq both carry only a charUID
					// and are told apart only by their IDs, offsets 8 and 9.
					int charUID; // [charUID] 캐릭터 고유 넘버
					Nettention.Proud.Marshaler.Read(msg,out charUID);

					core.PostCheckReadMessage(msg, RmiName_EnterStoryBookServerReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						strText += charUID.ToString() + ",";
						NotifyCallFromStub(RmiID_First + 8, RmiName_EnterStoryBookServerReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 8;
						s.rmiName = RmiName_EnterStoryBookServerReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool fOK = EnterStoryBookServerReq(remote, rmiContext, charUID);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_EnterStoryBookServerReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 8;
						s.rmiName = RmiName_EnterStoryBookServerReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 9: // GoStoryBookServerReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					int charUID; // [charUID] 캐릭터 고유 넘버
					Nettention.Proud.Marshaler.Read(msg,out charUID);

					core.PostCheckReadMessage(msg, RmiName_GoStoryBookServerReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						strText += charUID.ToString() + ",";
						NotifyCallFromStub(RmiID_First + 9, RmiName_GoStoryBookServerReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 9;
						s.rmiName = RmiName_GoStoryBookServerReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();


					bool fOK = GoStoryBookServerReq(remote, rmiContext, charUID);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_GoStoryBookServerReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 9;
						s.rmiName = RmiName_GoStoryBookServerReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 10: // LeaveStoryBookReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// LeaveStoryBookReq identifies the room, not the character. The caller is
					// known only through remote.
					int roomID; // [roomID] 방 ID
					Nettention.Proud.Marshaler.Read(msg,out roomID);

					core.PostCheckReadMessage(msg, RmiName_LeaveStoryBookReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						strText += roomID.ToString() + ",";
						NotifyCallFromStub(RmiID_First + 10, RmiName_LeaveStoryBookReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 10;
						s.rmiName = RmiName_LeaveStoryBookReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool fOK = LeaveStoryBookReq(remote, rmiContext, roomID);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_LeaveStoryBookReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 10;
						s.rmiName = RmiName_LeaveStoryBookReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 11: // StartStoryBookReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// StartStoryBookReq and RoomStartCountReq both carry a single roomID and
					// differ only by ID offset, 11 and 17.
					int roomID; // [roomID] 시작할 방 고유 ID
					Nettention.Proud.Marshaler.Read(msg,out roomID);

					core.PostCheckReadMessage(msg, RmiName_StartStoryBookReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						strText += roomID.ToString() + ",";
						NotifyCallFromStub(RmiID_First + 11, RmiName_StartStoryBookReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 11;
						s.rmiName = RmiName_StartStoryBookReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool fOK = StartStoryBookReq(remote, rmiContext, roomID);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_StartStoryBookReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 11;
						s.rmiName = RmiName_StartStoryBookReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 12: // EndStoryReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// EndStoryReq is read in a fixed order: a 4-byte int, then a bool, then a
					// double. Changing any one type shifts the fields after it.
					int roomID; // [roomID] 방 ID
					Nettention.Proud.Marshaler.Read(msg,out roomID);

					bool resultClear; // [resultClear] 클리어 성공 실패 여부
					Nettention.Proud.Marshaler.Read(msg,out resultClear);

					// Read as a double, so fractional milliseconds survive decoding.
					double totalMilliseconds; // [totalMilliseconds] 방 속도
					Nettention.Proud.Marshaler.Read(msg,out totalMilliseconds);

					core.PostCheckReadMessage(msg, RmiName_EndStoryReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						strText += roomID.ToString() + ",";
						// bool.ToString() logs "True" or "False". For example, room 7 cleared in
						// 1234.5 ms logs "7,True,1234.5,". The decimal separator follows the
						// current culture.
						strText += resultClear.ToString() + ",";
						strText += totalMilliseconds.ToString() + ",";
						NotifyCallFromStub(RmiID_First + 12, RmiName_EndStoryReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 12;
						s.rmiName = RmiName_EndStoryReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool fOK = EndStoryReq(remote, rmiContext, roomID, resultClear, totalMilliseconds);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_EndStoryReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 12;
						s.rmiName = RmiName_EndStoryReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 13: // LoadingDoneReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// LoadingDoneReq carries no arguments.
					core.PostCheckReadMessage(msg, RmiName_LoadingDoneReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						NotifyCallFromStub(RmiID_First + 13, RmiName_LoadingDoneReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 13;
						s.rmiName = RmiName_LoadingDoneReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();


					bool fOK = LoadingDoneReq(remote, rmiContext);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_LoadingDoneReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 13;
						s.rmiName = RmiName_LoadingDoneReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 14: // KillMonsterReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// Three ints are read in the order roomID, charUID, trgMonsterTID, and the
					// handler receives them in that order.
					int roomID; // [roomID] 룸ID
					Nettention.Proud.Marshaler.Read(msg,out roomID);

					int charUID; // [charUID] 캐릭터 고유 넘버
					Nettention.Proud.Marshaler.Read(msg,out charUID);

					int trgMonsterTID; // [trgMonsterTID] 타겟 몬스터 TID
					Nettention.Proud.Marshaler.Read(msg,out trgMonsterTID);

					core.PostCheckReadMessage(msg, RmiName_KillMonsterReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						// For example, room 3, character 10, monster 500 logs "3,10,500,".
						strText += roomID.ToString() + ",";
						strText += charUID.ToString() + ",";
						strText += trgMonsterTID.ToString() + ",";
						NotifyCallFromStub(RmiID_First + 14, RmiName_KillMonsterReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 14;
						s.rmiName = RmiName_KillMonsterReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();


					bool fOK = KillMonsterReq(remote, rmiContext, roomID, charUID, trgMonsterTID);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_KillMonsterReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 14;
						s.rmiName = RmiName_KillMonsterReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 15: // GiveupStoryReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// GiveupStoryReq carries only the room ID.
					int roomID; // [roomID] 방 ID
					Nettention.Proud.Marshaler.Read(msg,out roomID);

					core.PostCheckReadMessage(msg, RmiName_GiveupStoryReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						strText += roomID.ToString() + ",";
						NotifyCallFromStub(RmiID_First + 15, RmiName_GiveupStoryReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 15;
						s.rmiName = RmiName_GiveupStoryReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool fOK = GiveupStoryReq(remote, rmiContext, roomID);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_GiveupStoryReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 15;
						s.rmiName = RmiName_GiveupStoryReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 16: // ResurrectionReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// ResurrectionReq carries no arguments, so the handler relies on remote to
					// know who asked.
					core.PostCheckReadMessage(msg, RmiName_ResurrectionReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						NotifyCallFromStub(RmiID_First + 16, RmiName_ResurrectionReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 16;
						s.rmiName = RmiName_ResurrectionReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool fOK = ResurrectionReq(remote, rmiContext);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ResurrectionReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 16;
						s.rmiName = RmiName_ResurrectionReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 17: // RoomStartCountReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					int roomID; // [roomID] 시작할 방 고유 ID
					Nettention.Proud.Marshaler.Read(msg,out roomID);

					core.PostCheckReadMessage(msg, RmiName_RoomStartCountReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						strText += roomID.ToString() + ",";
						NotifyCallFromStub(RmiID_First + 17, RmiName_RoomStartCountReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 17;
						s.rmiName = RmiName_RoomStartCountReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool fOK = RoomStartCountReq(remote, rmiContext, roomID);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RoomStartCountReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 17;
						s.rmiName = RmiName_RoomStartCountReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 18: // OpenMyRoomSlotQuickJoinReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// The message is read as int, byte, byte, which is six bytes of arguments
					// after the ID.
					int roomID; // [roomID] 방 ID
					Nettention.Proud.Marshaler.Read(msg,out roomID);

					byte slotNumber; // [slotNumber] 오픈할 슬롯넘버
					Nettention.Proud.Marshaler.Read(msg,out slotNumber);

					// isOpen travels as a byte, not a bool, so the handler receives the raw value
					// from 0 to 255 and decides for itself what counts as open.
					byte isOpen; // [isOpen] 슬롯 오픈 유무
					Nettention.Proud.Marshaler.Read(msg,out isOpen);

					core.PostCheckReadMessage(msg, RmiName_OpenMyRoomSlotQuickJoinReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						strText += roomID.ToString() + ",";
						strText += slotNumber.ToString() + ",";
						// Both byte fields are logged as numbers. For example, room 9, slot 1,
						// isOpen 1 logs "9,1,1,".
						strText += isOpen.ToString() + ",";
						NotifyCallFromStub(RmiID_First + 18, RmiName_OpenMyRoomSlotQuickJoinReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 18;
						s.rmiName = RmiName_OpenMyRoomSlotQuickJoinReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool fOK = OpenMyRoomSlotQuickJoinReq(remote, rmiContext, roomID, slotNumber, isOpen);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_OpenMyRoomSlotQuickJoinReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 18;
						s.rmiName = RmiName_OpenMyRoomSlotQuickJoinReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 19: // InviteRoomFriendOrGuildReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// InviteRoomFriendOrGuildReq names only the room. Unlike InviteReserveSlotReq,
					// no target account is carried.
					int roomID; // [roomID] 방 ID
					Nettention.Proud.Marshaler.Read(msg,out roomID);

					core.PostCheckReadMessage(msg, RmiName_InviteRoomFriendOrGuildReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						strText += roomID.ToString() + ",";
						NotifyCallFromStub(RmiID_First + 19, RmiName_InviteRoomFriendOrGuildReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 19;
						s.rmiName = RmiName_InviteRoomFriendOrGuildReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool fOK = InviteRoomFriendOrGuildReq(remote, rmiContext, roomID);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_InviteRoomFriendOrGuildReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 19;
						s.rmiName = RmiName_InviteRoomFriendOrGuildReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}

				// delegate method call by remote stub
				case RmiID_First + 20: // ReconnectStoryBookReq
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID; // From which host message is sent
					rmiContext.relayed = pa.IsRelayed; // Whether the message is sent via P2P relay
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode; // Whether message is encrypted when sent
					rmiContext.compressMode = pa.CompressMode; // Whether message is compressed when sent

					// The same single-charUID layout as EnterStoryBookServerReq, at offset 20, the
					// last ID in this stub's range.
					int charUID; // [charUID] 캐릭터 고유 넘버
					Nettention.Proud.Marshaler.Read(msg,out charUID);

					core.PostCheckReadMessage(msg, RmiName_ReconnectStoryBookReq);

					if (enableNotifyCallFromStub)
					{
						string strText = string.Empty;
						strText += charUID.ToString() + ",";
						NotifyCallFromStub(RmiID_First + 20, RmiName_ReconnectStoryBookReq, strText);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
						s.rmiID = RmiID_First + 20;
						s.rmiName = RmiName_ReconnectStoryBookReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						BeforeRmiInvocation(s);
					}

					long __begin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();


					bool fOK = ReconnectStoryBookReq(remote, rmiContext, charUID);
					if(!fOK)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReconnectStoryBookReq);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
						s.rmiID = RmiID_First + 20;
						s.rmiName = RmiName_ReconnectStoryBookReq;
						s.hostID = remote;
						s.hostTag = hostTag;
						s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __begin;
						AfterRmiInvocation(s);
					}


					return true;
				}
			} // switch

			// Reached only for an ID outside this stub's range. The offset is restored so the ID
			// is unread again for the next receiver.
			msg.ReadOffset = rollbackReadOffset;
			return false;
		} // ProcessReceivedMessage

		// delegates
		public delegate bool NotifyKeepAliveDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
		//	In Server:   Keepalive에 대한 Response (실제적으로 호출함)
		//	In Client:  Keepalive에 대한 Response
		//	In P2P Peer:  Don't care
		public delegate bool StartMatchingReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID);
		//	In Server:   매칭 시작 요청
		//		Response  MatchingRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool KillOtherPlayerReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int dieCharUID);
		//	In Server:   다른 플레이어 잡기 요청
		//		Response  KillOhterPlayerRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool ReturnToLobbyReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
		//	In Server:   침공전 로비 돌아가기 요청
		//		Response  ReturnToLobbyRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool ReadyDoneReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
		//	In Server:   레디 요청
		//		Response  ReadyDoneRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool LeaveRoomReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
		//	In Server:   방 나가기 요청
		//		Response  LeaveRoomRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool InviteReserveSlotReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, byte slot, int friendAccountUID);
		//	In Server:   방 예약 초대하기
		//		Response  InviteReserveSlotRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool CancelReserveSlotReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, byte slot);
		//	In Server:   방 예약 취소
		//		Response  CancelReserveSlotRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool EnterStoryBookServerReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID);
		//	In Server:   스토리 북 입장
		//		Response  EnterStoryBookServerRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool GoStoryBookServerReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID);
		//	In Server:   스토리 북 서버 이동
		//		Response  GoStoryBookServerRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool LeaveStoryBookReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int roomID);
		//	In Server:   스토리 북 퇴장
		//		Response  LeaveStoryBookRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool StartStoryBookReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int roomID);
		//	In Server:   스토리 시작요청
		//		Response  StartStoryBookRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool EndStoryReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int roomID, bool resultClear, double totalMilliseconds);
		//	In Server:   스토리 끝 요청
		//		Response  EndStoryRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool LoadingDoneReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
		//	In Server:   로딩 완료 보고
		//		Response  LoadingDoneRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool KillMonsterReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int roomID, int charUID, int trgMonsterTID);
		//	In Server:   몬스터 처치
		//		Response  KillMonsterRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool GiveupStoryReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int roomID);
		//	In Server:   스토리 포기
		//		Response  GiveupStoryRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool ResurrectionReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
		//	In Server:   스토리 침공전 부활
		//		Response  ResurrectionRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool RoomStartCountReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int roomID);
		//	In Server:   스토리 카운트 시작
		//		Response  RoomStartCountRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool OpenMyRoomSlotQuickJoinReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int roomID, byte slotNumber, byte isOpen);
		//	In Server:   퀵조인 설정으로 슬롯 오픈
		//		Response  OpenMyRoomSlotRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool InviteRoomFriendOrGuildReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int roomID);
		//	In Server:   방 초대
		//		Response  InviteRoomFriendOrGuildRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care
		public delegate bool ReconnectStoryBookReqDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID);
		//	In Server:   스토리 북 재접
		//		Response  ReconnectStoryBookRes
		//	In Client:  Don't care
		//	In P2P Peer:  Don't care

		// profiling hooks
		public Nettention.Proud.RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = (Nettention.Proud.AfterRmiSummary summary) =>
		{ };
		/// <summary>
		/// Both profiling hooks default to empty lambdas, so they are never null when profiling is
		/// enabled without assigning them.
		/// </summary>
		public Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = (Nettention.Proud.BeforeRmiSummary summary) =>
		{ };

		// callable delegates
		public NotifyKeepAliveDelegate NotifyKeepAlive = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) =>
		{ return false; };
		/// <summary>
		/// Every handler field defaults to a lambda returning false. Any message whose handler was
		/// never assigned still counts as handled but triggers the "not implemented" warning. An
		/// assigned handler must return true to avoid that warning.
		/// </summary>
		public StartMatchingReqDelegate StartMatchingReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID) =>
		{ return false; };
		public KillOtherPlayerReqDelegate KillOtherPlayerReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int dieCharUID) =>
		{ return false; };
		public ReturnToLobbyReqDelegate ReturnToLobbyReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) =>
		{ return false; };
		public ReadyDoneReqDelegate ReadyDoneReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) =>
		{ return false; };
		public LeaveRoomReqDelegate LeaveRoomReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) =>
		{ return false; };
		public InviteReserveSlotReqDelegate InviteReserveSlotReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, byte slot, int friendAccountUID) =>
		{ return false; };
		public CancelReserveSlotReqDelegate CancelReserveSlotReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, byte slot) =>
		{ return false; };
		public EnterStoryBookServerReqDelegate EnterStoryBookServerReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID) =>
		{ return false; };
		public GoStoryBookServerReqDelegate GoStoryBookServerReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID) =>
		{ return false; };
		public LeaveStoryBookReqDelegate LeaveStoryBookReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int roomID) =>
		{ return false; };
		public StartStoryBookReqDelegate StartStoryBookReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int roomID) =>
		{ return false; };
		public EndStoryReqDelegate EndStoryReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int roomID, bool resultClear, double totalMilliseconds) =>
		{ return false; };
		public LoadingDoneReqDelegate LoadingDoneReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) =>
		{ return false; };
		public KillMonsterReqDelegate KillMonsterReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int roomID, int charUID, int trgMonsterTID) =>
		{ return false; };
		public GiveupStoryReqDelegate GiveupStoryReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int roomID) =>
		{ return false; };
		public ResurrectionReqDelegate ResurrectionReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) =>
		{ return false; };
		public RoomStartCountReqDelegate RoomStartCountReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int roomID) =>
		{ return false; };
		public OpenMyRoomSlotQuickJoinReqDelegate OpenMyRoomSlotQuickJoinReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int roomID, byte slotNumber, byte isOpen) =>
		{ return false; };
		public InviteRoomFriendOrGuildReqDelegate InviteRoomFriendOrGuildReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int roomID) =>
		{ return false; };
		/// <summary>
		/// The last handler. Adding a message means adding a case at the next offset, a delegate
		/// type, a field here, and a matching entry on the sending side.
		/// </summary>
		public ReconnectStoryBookReqDelegate ReconnectStoryBookReq = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID) => 
		{ return false; };

		/// <summary>
		/// The ID list comes from Common.RmiIDList rather than from this class. It must cover the
		/// same 2723 to 2743 range as the cases above.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList
		{
			get
			{
				return Common.RmiIDList;
			}
		}
	}
}
