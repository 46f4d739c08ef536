/*
 * Decodes incoming ProudNet RMI messages for one message family and hands each one to a
 * replaceable handler delegate. ProcessReceivedMessage reads the RMI ID from the front of the
 * message and selects the matching case. That case unmarshals the message's parameters in a fixed
 * order, then calls the public delegate field of the same name with the sender's host ID and a
 * fresh RmiContext. Around that call it optionally builds a comma-joined argument log and, when
 * stub profiling is on, fires BeforeRmiInvocation and AfterRmiInvocation with the elapsed
 * milliseconds. Application code takes part by assigning its own delegates to those fields; an
 * unassigned one returns false, which triggers a not-implemented warning.
 */
namespace PvPS2C
{
     #region Stub
	/// <summary>
	/// Derives from Nettention.Proud.RmiStub, which supplies the inherited members used below:
	/// core, enableNotifyCallFromStub, enableStubProfiling, NotifyCallFromStub and
	/// ShowUnknownHostIDWarning. Beyond its constants, the only state an instance holds is its
	/// public delegate fields, so handlers tell senders apart by the remote argument they receive
	/// rather than by stub instance.
	/// </summary>
	public class Stub : Nettention.Proud.RmiStub
	{
		/// <summary>
		/// These names appear in logging, profiling summaries and not-implemented warnings. They do
		/// not take part in message dispatch, which goes by the Common IDs.
		/// </summary>
		private const string RmiName_StartMatchingRet = "StartMatchingRet";
		private const string RmiName_MatchingTimeOverRet = "MatchingTimeOverRet";
		private const string RmiName_NotifyBattleMemberInfoRet = "NotifyBattleMemberInfoRet";
		private const string RmiName_NotifyStartBattleRet = "NotifyStartBattleRet";
		private const string RmiName_NotifyBattleOverRet = "NotifyBattleOverRet";
		private const string RmiName_UpdatePvPResultRet = "UpdatePvPResultRet";
		private const string RmiName_NotifyMemberLeaveRet = "NotifyMemberLeaveRet";
		private const string RmiName_ReadyDoneRet = "ReadyDoneRet";
		private const string RmiName_InviteReserveSlotRet = "InviteReserveSlotRet";
		private const string RmiName_NotifyReleaseSlot = "NotifyReleaseSlot";
		private const string RmiName_EnterStoryBookServerRet = "EnterStoryBookServerRet";
		private const string RmiName_GoStoryBookServerRet = "GoStoryBookServerRet";
		private const string RmiName_SendRoomInfoNotify = "SendRoomInfoNotify";
		private const string RmiName_LeaveStoryBookRet = "LeaveStoryBookRet";
		private const string RmiName_LeaveStoryBookNotify = "LeaveStoryBookNotify";
		private const string RmiName_StartStoryBookRet = "StartStoryBookRet";
		private const string RmiName_StartStoryNotify = "StartStoryNotify";
		private const string RmiName_PartyPeerRankNotify = "PartyPeerRankNotify";
		private const string RmiName_SavePointStoryRet = "SavePointStoryRet";
		private const string RmiName_SavePointStoryNotify = "SavePointStoryNotify";
		private const string RmiName_EndStoryRet = "EndStoryRet";
		private const string RmiName_EndStoryNotify = "EndStoryNotify";
		private const string RmiName_LoadingDoneRet = "LoadingDoneRet";
		private const string RmiName_AllReadyStartGame = "AllReadyStartGame";
		private const string RmiName_KillMonsterRet = "KillMonsterRet";
		private const string RmiName_GiveupStoryNotify = "GiveupStoryNotify";
		private const string RmiName_UserLevelupNotify = "UserLevelupNotify";
		private const string RmiName_UpdatePetLevelRet = "UpdatePetLevelRet";
		private const string RmiName_RoomStartCountRet = "RoomStartCountRet";
		private const string RmiName_RoomStartCountNotify = "RoomStartCountNotify";
		private const string RmiName_OpenMyRoomSlotQuickJoinRet = "OpenMyRoomSlotQuickJoinRet";
		private const string RmiName_InviteRoomFriendOrGuildRet = "InviteRoomFriendOrGuildRet";
		private const string RmiName_ChangeRoomSlotStateNotify = "ChangeRoomSlotStateNotify";
		private const string RmiName_ReconnectStoryBookRet = "ReconnectStoryBookRet";
		private const string RmiName_ResurrectionRet = "ResurrectionRet";
		private const string RmiName_First = RmiName_StartMatchingRet;

		/// <summary>
		/// Profiling hook run after each handler returns, and only when enableStubProfiling is set.
		/// Its summary carries the RMI ID, name, host ID, host tag and the elapsed milliseconds. It
		/// starts as an empty lambda so the call in every case has a target; setting the field to
		/// null would make that call throw NullReferenceException once profiling is on.
		/// </summary>
		public AfterRmiInvocationDelegate AfterRmiInvocation =
			new AfterRmiInvocationDelegate((Nettention.Proud.AfterRmiSummary summary) => {  }
			);
		/// <summary>
		/// Counterpart fired before the handler, again only under enableStubProfiling. Its summary
		/// has no elapsed time because the clock has not been read yet. Like the after hook, it
		/// begins as a no-op.
		/// </summary>
		public BeforeRmiInvocationDelegate BeforeRmiInvocation =
			new BeforeRmiInvocationDelegate((Nettention.Proud.BeforeRmiSummary summary) => {  }
			);
		/// <summary>
		/// Each public delegate field from here down is the handler for the message of the same
		/// name. The default lambda returns false, which ProcessReceivedMessage treats as not
		/// implemented and reports through core.ShowNotImplementedRmiWarning. A handler assigned by
		/// application code should return true once it has dealt with the message, so that the
		/// warning stays quiet.
		/// </summary>
		public StartMatchingRetDelegate StartMatchingRet =
			new StartMatchingRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode) => { return false; }
			);
		/// <summary>
		/// Its case reads nothing after the ID, so this handler learns only which host sent the
		/// message and the transport details in rmiContext.
		/// </summary>
		public MatchingTimeOverRetDelegate MatchingTimeOverRet =
			new MatchingTimeOverRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) => { return false; }
			);
		/// <summary>
		/// Takes one int and five lists produced by Shared.DataMarshaler. The case passes them on
		/// without checking them for null or emptiness, so a handler that indexes into them should
		/// check first.
		/// </summary>
		public NotifyBattleMemberInfoRetDelegate NotifyBattleMemberInfoRet =
			new NotifyBattleMemberInfoRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int captainCharUID,System.Collections.Generic.List<Shared.DisplayCharInfo> displayInfo,System.Collections.Generic.List<Shared.DbPetData> petList,System.Collections.Generic.List<int> peerCharUIDList,System.Collections.Generic.List<Shared.CharacterData> pvpRecordList,System.Collections.Generic.List<Shared.PassiveSkillInfo> passiveSkillList) => { return false; }
			);
		/// <summary>
		/// Body is empty on the wire; the delegate gets only remote and rmiContext, the same shape
		/// as NotifyBattleOverRet below.
		/// </summary>
		public NotifyStartBattleRetDelegate NotifyStartBattleRet =
			new NotifyStartBattleRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) => { return false; }
			);
		public NotifyBattleOverRetDelegate NotifyBattleOverRet =
			new NotifyBattleOverRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) => { return false; }
			);
		/// <summary>
		/// The widths are fixed by the parameter types. gainPvPPoint is a 16-bit short (-32768 to
		/// 32767) and consecutiveVictory is a byte (0 to 255), while the rest are 32-bit ints plus
		/// one double, myPercentRaning.
		/// </summary>
		public UpdatePvPResultRetDelegate UpdatePvPResultRet =
			new UpdatePvPResultRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,short gainPvPPoint,int totalPvPPoint,int win,int lose,byte consecutiveVictory,int myRanking,double myPercentRaning,int particiateCnt) => { return false; }
			);
		/// <summary>
		/// Receives two character UIDs and a bool. Nothing in the stub ties charUID to
		/// captainCharUID or checks that they differ; both pass through as read.
		/// </summary>
		public NotifyMemberLeaveRetDelegate NotifyMemberLeaveRet =
			new NotifyMemberLeaveRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int captainCharUID,int charUID,bool isGameOver) => { return false; }
			);
		public ReadyDoneRetDelegate ReadyDoneRet =
			new ReadyDoneRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) => { return false; }
			);
		public InviteReserveSlotRetDelegate InviteReserveSlotRet =
			new InviteReserveSlotRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode) => { return false; }
			);
		/// <summary>
		/// slot is a single byte, so the handler only ever sees values 0 through 255 for it.
		/// </summary>
		public NotifyReleaseSlotDelegate NotifyReleaseSlot =
			new NotifyReleaseSlotDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,byte slot) => { return false; }
			);
		/// <summary>
		/// Same parameter list as GoStoryBookServerRet (int errorCode, byte roomType). The two are
		/// separate delegate types, but one lambda body fits either.
		/// </summary>
		public EnterStoryBookServerRetDelegate EnterStoryBookServerRet =
			new EnterStoryBookServerRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,byte roomType) => { return false; }
			);
		public GoStoryBookServerRetDelegate GoStoryBookServerRet =
			new GoStoryBookServerRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,byte roomType) => { return false; }
			);
		/// <summary>
		/// The largest handler signature here: a Shared.RoomInfo followed by five lists, in the
		/// same order the case reads them.
		/// </summary>
		public SendRoomInfoNotifyDelegate SendRoomInfoNotify =
			new SendRoomInfoNotifyDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,Shared.RoomInfo roomInfo,System.Collections.Generic.List<Shared.DisplayCharInfo> displayInfo,System.Collections.Generic.List<Shared.DbPetData> equipPetList,System.Collections.Generic.List<Shared.PassiveSkillInfo> passiveSkillList,System.Collections.Generic.List<Shared.ActiveSkillInfo> activeSkillList,System.Collections.Generic.List<Shared.BuyDungeonBuff> buyDungeonBuffList) => { return false; }
			);
		public LeaveStoryBookRetDelegate LeaveStoryBookRet =
			new LeaveStoryBookRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode) => { return false; }
			);
		public LeaveStoryBookNotifyDelegate LeaveStoryBookNotify =
			new LeaveStoryBookNotifyDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int charUID) => { return false; }
			);
		/// <summary>
		/// One of several handlers whose only payload is an int errorCode. The stub forwards it
		/// untouched and gives no meaning to any particular value.
		/// </summary>
		public StartStoryBookRetDelegate StartStoryBookRet =
			new StartStoryBookRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode) => { return false; }
			);
		public StartStoryNotifyDelegate StartStoryNotify =
			new StartStoryNotifyDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int roomID) => { return false; }
			);
		/// <summary>
		/// peerCharUID is a List&lt;int&gt; even though its name is singular; it arrives as a whole
		/// list decoded by Shared.DataMarshaler.
		/// </summary>
		public PartyPeerRankNotifyDelegate PartyPeerRankNotify =
			new PartyPeerRankNotifyDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int roomID,System.Collections.Generic.List<int> peerCharUID) => { return false; }
			);
		public SavePointStoryRetDelegate SavePointStoryRet =
			new SavePointStoryRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,int roomID) => { return false; }
			);
		public SavePointStoryNotifyDelegate SavePointStoryNotify =
			new SavePointStoryNotifyDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int roomID) => { return false; }
			);
		public EndStoryRetDelegate EndStoryRet =
			new EndStoryRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,int roomID) => { return false; }
			);
		/// <summary>
		/// The last parameter is named StoryBookResult, exactly like its type
		/// Shared.StoryBookResult. That is why the type is written with its Shared prefix wherever
		/// both appear.
		/// </summary>
		public EndStoryNotifyDelegate EndStoryNotify =
			new EndStoryNotifyDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int roomID,Shared.StoryBookResult StoryBookResult) => { return false; }
			);
		public LoadingDoneRetDelegate LoadingDoneRet =
			new LoadingDoneRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode) => { return false; }
			);
		public AllReadyStartGameDelegate AllReadyStartGame =
			new AllReadyStartGameDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) => { return false; }
			);
		/// <summary>
		/// Four ints arrive, in the order errorCode, roomID, charUID, trgMonsterTID, and reach the
		/// handler in that order.
		/// </summary>
		public KillMonsterRetDelegate KillMonsterRet =
			new KillMonsterRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,int roomID,int charUID,int trgMonsterTID) => { return false; }
			);
		public GiveupStoryNotifyDelegate GiveupStoryNotify =
			new GiveupStoryNotifyDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int characterUID) => { return false; }
			);
		public UserLevelupNotifyDelegate UserLevelupNotify =
			new UserLevelupNotifyDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int roomID,int charUID,byte afterLevel) => { return false; }
			);
		/// <summary>
		/// A byte level sits between two ints, so the handler's second value is limited to 0 to 255
		/// while petUID and curExp are full ints.
		/// </summary>
		public UpdatePetLevelRetDelegate UpdatePetLevelRet =
			new UpdatePetLevelRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int petUID,byte level,int curExp) => { return false; }
			);
		public RoomStartCountRetDelegate RoomStartCountRet =
			new RoomStartCountRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,int roomID) => { return false; }
			);
		/// <summary>
		/// Another ID-only message; its handler, like the other empty-body ones, should still
		/// return true to keep the warning quiet.
		/// </summary>
		public RoomStartCountNotifyDelegate RoomStartCountNotify =
			new RoomStartCountNotifyDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) => { return false; }
			);
		public OpenMyRoomSlotQuickJoinRetDelegate OpenMyRoomSlotQuickJoinRet =
			new OpenMyRoomSlotQuickJoinRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,byte slotNumber) => { return false; }
			);
		public InviteRoomFriendOrGuildRetDelegate InviteRoomFriendOrGuildRet =
			new InviteRoomFriendOrGuildRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,byte slotNumber) => { return false; }
			);
		/// <summary>
		/// roomSlotArray is typed Shared.RoomSlotList despite its name. It is decoded as a single
		/// Shared value, not as a List or an array.
		/// </summary>
		public ChangeRoomSlotStateNotifyDelegate ChangeRoomSlotStateNotify =
			new ChangeRoomSlotStateNotifyDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int roomID,Shared.RoomSlotList roomSlotArray) => { return false; }
			);
		public ReconnectStoryBookRetDelegate ReconnectStoryBookRet =
			new ReconnectStoryBookRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode) => { return false; }
			);
		/// <summary>
		/// Last handler field; its case is the final one in the switch, and a message it does not
		/// match falls through to the rewind at the end.
		/// </summary>
		public ResurrectionRetDelegate ResurrectionRet =
			new ResurrectionRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode) => { return false; }
			);

		/// <summary>
		/// Handles one received message. It returns true when the message's RMI ID matches a case
		/// here and false otherwise. Each matched case runs the same sequence: build the context,
		/// read the parameters, call core.PostCheckReadMessage, write the optional log, fire the
		/// optional before-hook, make the timed handler call, warn on false, then fire the optional
		/// after-hook. Every false return first restores the read offset to its value on entry; a
		/// true return does not restore it.
		/// </summary>
		public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa, object hostTag)
		{
			// remote is captured once and used for the handler call and both profiling summaries.
			// The context below copies the same value again as sentFrom.
			Nettention.Proud.HostID remote = pa.RemoteHostID; 
			// A sender of HostID_None only produces a warning; dispatch carries on and still
			// passes that value as remote.
			if (remote == Nettention.Proud.HostID.HostID_None)
				ShowUnknownHostIDWarning(remote);

			Nettention.Proud.Message packet = pa.ReadOnlyMessage;
			// The read offset is saved before anything is consumed, so both false paths below can
			// rewind to it.
			int messageOriginalOffset = packet.ReadOffset;

			Nettention.Proud.RmiID rmiID=0;
			// The ID is the first item in the body. If it cannot be read, the message is rewound
			// and refused before any case runs or any handler is called.
			if(!packet.Read(out rmiID))
			{
				packet.ReadOffset = messageOriginalOffset;
				return false;
			}
			// The RMI ID is compared as a ushort against the Common IDs. Any change to
			// those values must be matched on the sending side, or messages will land in the wrong
			// case or fall through.
			switch((ushort)rmiID)
			{
			case (ushort)Common.StartMatchingRet:
				{
					// A new RmiContext is built for each message, so a handler never sees fields
					// left over from another call. It copies the sender, the relayed flag, the
					// caller's hostTag, and the encryption and compression modes the message came
					// with.
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int errorCode;
					// Parameters must be read with the same types and in the same order the sender
					// wrote them; here that is a single int errorCode. A wrong type or order here
					// would shift every value read after it.
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					
					// Runs after the last parameter is read, receiving the packet and this
					// message's name, whether or not logging or profiling is enabled.
					core.PostCheckReadMessage(packet,RmiName_StartMatchingRet);
					if(enableNotifyCallFromStub)
					{
						// The log text is each argument's ToString followed by a comma, so
						// errorCode 7 gives "7,". The string is only built while
						// enableNotifyCallFromStub is set.
						string strLog = string.Empty;
						strLog += errorCode.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.StartMatchingRet, RmiName_StartMatchingRet, strLog);
					}

					// The before-hook fires ahead of the clock read, so its own cost is not
					// counted in elapsedTime.
					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.StartMatchingRet;
						summary.rmiName = RmiName_StartMatchingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					// The start time is taken whether or not profiling is on, but it is only used
					// inside the after-hook block.
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					// The handler's bool only decides whether the warning is shown; the case
					// returns true either way. If the handler throws, the exception propagates out
					// of ProcessReceivedMessage and the after-hook is not called.
					bool __ret = StartMatchingRet(remote,rmiContext,errorCode);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_StartMatchingRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.StartMatchingRet;
						summary.rmiName = RmiName_StartMatchingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						// elapsedTime is end minus start in milliseconds and includes the warning
						// call. A handler entered at 5000 ms that finishes at 5003 ms reports 3.
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				// true means the ID was recognised and dispatched, regardless of what the handler
				// returned.
				return true;
			// Carries no parameters after the ID, so the case goes straight from building the
			// context to the post-read call.
			case (ushort)Common.MatchingTimeOverRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					
					core.PostCheckReadMessage(packet,RmiName_MatchingTimeOverRet);
					if(enableNotifyCallFromStub)
					{
						// With nothing to format, NotifyCallFromStub receives string.Empty as the
						// argument text.
						string strLog = string.Empty;
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.MatchingTimeOverRet, RmiName_MatchingTimeOverRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.MatchingTimeOverRet;
						summary.rmiName = RmiName_MatchingTimeOverRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = MatchingTimeOverRet(remote,rmiContext);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_MatchingTimeOverRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.MatchingTimeOverRet;
						summary.rmiName = RmiName_MatchingTimeOverRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// Reads one int and then five lists. The int goes through Nettention.Proud.Marshaler
			// and the lists through Shared.DataMarshaler, so changing a list's element type needs
			// a matching Shared.DataMarshaler.Read overload for it.
			case (ushort)Common.NotifyBattleMemberInfoRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int captainCharUID;
					Nettention.Proud.Marshaler.Read(packet, out captainCharUID);
					System.Collections.Generic.List<Shared.DisplayCharInfo> displayInfo;
					// Lists are read in the sequence displayInfo, petList, peerCharUIDList,
					// pvpRecordList, passiveSkillList, and the handler receives them in that same
					// sequence.
					Shared.DataMarshaler.Read(packet, out displayInfo);
					System.Collections.Generic.List<Shared.DbPetData> petList;
					Shared.DataMarshaler.Read(packet, out petList);
					System.Collections.Generic.List<int> peerCharUIDList;
					Shared.DataMarshaler.Read(packet, out peerCharUIDList);
					System.Collections.Generic.List<Shared.CharacterData> pvpRecordList;
					Shared.DataMarshaler.Read(packet, out pvpRecordList);
					System.Collections.Generic.List<Shared.PassiveSkillInfo> passiveSkillList;
					Shared.DataMarshaler.Read(packet, out passiveSkillList);
					
					core.PostCheckReadMessage(packet,RmiName_NotifyBattleMemberInfoRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += captainCharUID.ToString() + ",";
						// Appending a List<T> to a string calls List<T>.ToString, which yields the
						// type name rather than the elements, so these log fields show only the
						// list type. A null list contributes nothing but its comma.
						strLog += displayInfo + ",";
						strLog += petList + ",";
						strLog += peerCharUIDList + ",";
						strLog += pvpRecordList + ",";
						strLog += passiveSkillList + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.NotifyBattleMemberInfoRet, RmiName_NotifyBattleMemberInfoRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.NotifyBattleMemberInfoRet;
						summary.rmiName = RmiName_NotifyBattleMemberInfoRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					// Seven arguments after rmiContext are passed by position, so the delegate's
					// parameter order must match the read order above.
					bool __ret = NotifyBattleMemberInfoRet(remote,rmiContext,captainCharUID,displayInfo,petList,peerCharUIDList,pvpRecordList,passiveSkillList);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyBattleMemberInfoRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.NotifyBattleMemberInfoRet;
						summary.rmiName = RmiName_NotifyBattleMemberInfoRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// ID-only message like MatchingTimeOverRet: no reads, an empty log string, and a
			// handler that gets only remote and rmiContext.
			case (ushort)Common.NotifyStartBattleRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					
					core.PostCheckReadMessage(packet,RmiName_NotifyStartBattleRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.NotifyStartBattleRet, RmiName_NotifyStartBattleRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.NotifyStartBattleRet;
						summary.rmiName = RmiName_NotifyStartBattleRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					// With no payload, the handler's return value is the only thing the stub acts
					// on, and only to decide the warning.
					bool __ret = NotifyStartBattleRet(remote,rmiContext);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyStartBattleRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.NotifyStartBattleRet;
						summary.rmiName = RmiName_NotifyStartBattleRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// Same shape as NotifyStartBattleRet. The two share an empty body and differ only in
			// their Common ID and the delegate they call.
			case (ushort)Common.NotifyBattleOverRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					
					core.PostCheckReadMessage(packet,RmiName_NotifyBattleOverRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.NotifyBattleOverRet, RmiName_NotifyBattleOverRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.NotifyBattleOverRet;
						summary.rmiName = RmiName_NotifyBattleOverRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = NotifyBattleOverRet(remote,rmiContext);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyBattleOverRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.NotifyBattleOverRet;
						summary.rmiName = RmiName_NotifyBattleOverRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// Eight values are read back to back as short, int, int, int, byte, int, double, int.
			// Changing any one type changes what is consumed at that point and misplaces every
			// later value.
			case (ushort)Common.UpdatePvPResultRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					short gainPvPPoint;
					Nettention.Proud.Marshaler.Read(packet, out gainPvPPoint);
					int totalPvPPoint;
					Nettention.Proud.Marshaler.Read(packet, out totalPvPPoint);
					int win;
					Nettention.Proud.Marshaler.Read(packet, out win);
					int lose;
					Nettention.Proud.Marshaler.Read(packet, out lose);
					byte consecutiveVictory;
					Nettention.Proud.Marshaler.Read(packet, out consecutiveVictory);
					int myRanking;
					Nettention.Proud.Marshaler.Read(packet, out myRanking);
					double myPercentRaning;
					Nettention.Proud.Marshaler.Read(packet, out myPercentRaning);
					int particiateCnt;
					Nettention.Proud.Marshaler.Read(packet, out particiateCnt);
					
					core.PostCheckReadMessage(packet,RmiName_UpdatePvPResultRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// Example log for gainPvPPoint 15, totalPvPPoint 1200, win 10, lose 4,
						// consecutiveVictory 3, myRanking 42, myPercentRaning 0.25 and
						// particiateCnt 14: "15,1200,10,4,3,42,0.25,14,". The double is formatted
						// with the current culture, so its decimal separator can itself be a
						// comma.
						strLog += gainPvPPoint.ToString() + ",";
						strLog += totalPvPPoint.ToString() + ",";
						strLog += win.ToString() + ",";
						strLog += lose.ToString() + ",";
						strLog += consecutiveVictory.ToString() + ",";
						strLog += myRanking.ToString() + ",";
						strLog += myPercentRaning.ToString() + ",";
						strLog += particiateCnt.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.UpdatePvPResultRet, RmiName_UpdatePvPResultRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.UpdatePvPResultRet;
						summary.rmiName = RmiName_UpdatePvPResultRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					// Eight decoded values are passed by position; gainPvPPoint stays a short and
					// consecutiveVictory stays a byte all the way into the handler.
					bool __ret = UpdatePvPResultRet(remote,rmiContext,gainPvPPoint,totalPvPPoint,win,lose,consecutiveVictory,myRanking,myPercentRaning,particiateCnt);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdatePvPResultRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.UpdatePvPResultRet;
						summary.rmiName = RmiName_UpdatePvPResultRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// Reads two ints and a bool, in the order captainCharUID, charUID, isGameOver.
			case (ushort)Common.NotifyMemberLeaveRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int captainCharUID;
					Nettention.Proud.Marshaler.Read(packet, out captainCharUID);
					int charUID;
					Nettention.Proud.Marshaler.Read(packet, out charUID);
					bool isGameOver;
					Nettention.Proud.Marshaler.Read(packet, out isGameOver);
					
					core.PostCheckReadMessage(packet,RmiName_NotifyMemberLeaveRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += captainCharUID.ToString() + ",";
						strLog += charUID.ToString() + ",";
						// bool.ToString writes "True" or "False", so captain 100, member 205 and
						// isGameOver true log as "100,205,True,".
						strLog += isGameOver.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.NotifyMemberLeaveRet, RmiName_NotifyMemberLeaveRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.NotifyMemberLeaveRet;
						summary.rmiName = RmiName_NotifyMemberLeaveRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = NotifyMemberLeaveRet(remote,rmiContext,captainCharUID,charUID,isGameOver);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyMemberLeaveRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.NotifyMemberLeaveRet;
						summary.rmiName = RmiName_NotifyMemberLeaveRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// ID-only message. The context still records the relayed, encryption and compression
			// modes, which are the only details a handler can inspect about it.
			case (ushort)Common.ReadyDoneRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					
					core.PostCheckReadMessage(packet,RmiName_ReadyDoneRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.ReadyDoneRet, RmiName_ReadyDoneRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.ReadyDoneRet;
						summary.rmiName = RmiName_ReadyDoneRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = ReadyDoneRet(remote,rmiContext);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ReadyDoneRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.ReadyDoneRet;
						summary.rmiName = RmiName_ReadyDoneRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// A single int errorCode, read and logged the same way as in StartMatchingRet. The
			// stub passes the value through unchanged.
			case (ushort)Common.InviteReserveSlotRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					
					core.PostCheckReadMessage(packet,RmiName_InviteReserveSlotRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.InviteReserveSlotRet, RmiName_InviteReserveSlotRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.InviteReserveSlotRet;
						summary.rmiName = RmiName_InviteReserveSlotRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = InviteReserveSlotRet(remote,rmiContext,errorCode);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_InviteReserveSlotRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.InviteReserveSlotRet;
						summary.rmiName = RmiName_InviteReserveSlotRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// errorCode is read before slot; swapping the two reads would mix their values, since
			// each read takes the next item in the body.
			case (ushort)Common.NotifyReleaseSlot:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					byte slot;
					Nettention.Proud.Marshaler.Read(packet, out slot);
					
					core.PostCheckReadMessage(packet,RmiName_NotifyReleaseSlot);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode.ToString() + ",";
						// slot is a byte, so it logs as a number from 0 to 255; errorCode -1 with
						// slot 2 gives "-1,2,".
						strLog += slot.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.NotifyReleaseSlot, RmiName_NotifyReleaseSlot, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.NotifyReleaseSlot;
						summary.rmiName = RmiName_NotifyReleaseSlot;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = NotifyReleaseSlot(remote,rmiContext,errorCode,slot);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyReleaseSlot);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.NotifyReleaseSlot;
						summary.rmiName = RmiName_NotifyReleaseSlot;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// Has the same parameter layout as GoStoryBookServerRet (int errorCode, then byte
			// roomType). The two messages are told apart only by their RMI ID, never by their
			// payload.
			case (ushort)Common.EnterStoryBookServerRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					byte roomType;
					Nettention.Proud.Marshaler.Read(packet, out roomType);
					
					core.PostCheckReadMessage(packet,RmiName_EnterStoryBookServerRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode.ToString() + ",";
						// roomType is a byte, so errorCode 0 with roomType 3 logs as "0,3,".
						strLog += roomType.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.EnterStoryBookServerRet, RmiName_EnterStoryBookServerRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.EnterStoryBookServerRet;
						summary.rmiName = RmiName_EnterStoryBookServerRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = EnterStoryBookServerRet(remote,rmiContext,errorCode,roomType);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_EnterStoryBookServerRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.EnterStoryBookServerRet;
						summary.rmiName = RmiName_EnterStoryBookServerRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// Identical layout to EnterStoryBookServerRet; only the Common ID, the name constant
			// and the delegate called differ.
			case (ushort)Common.GoStoryBookServerRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					byte roomType;
					Nettention.Proud.Marshaler.Read(packet, out roomType);
					
					core.PostCheckReadMessage(packet,RmiName_GoStoryBookServerRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode.ToString() + ",";
						strLog += roomType.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.GoStoryBookServerRet, RmiName_GoStoryBookServerRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.GoStoryBookServerRet;
						summary.rmiName = RmiName_GoStoryBookServerRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = GoStoryBookServerRet(remote,rmiContext,errorCode,roomType);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GoStoryBookServerRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.GoStoryBookServerRet;
						summary.rmiName = RmiName_GoStoryBookServerRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// The Shared.RoomInfo comes first and the five lists follow. All six values go through
			// Shared.DataMarshaler in the order shown.
			case (ushort)Common.SendRoomInfoNotify:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					Shared.RoomInfo roomInfo;
					Shared.DataMarshaler.Read(packet, out roomInfo);
					System.Collections.Generic.List<Shared.DisplayCharInfo> displayInfo;
					Shared.DataMarshaler.Read(packet, out displayInfo);
					System.Collections.Generic.List<Shared.DbPetData> equipPetList;
					Shared.DataMarshaler.Read(packet, out equipPetList);
					System.Collections.Generic.List<Shared.PassiveSkillInfo> passiveSkillList;
					Shared.DataMarshaler.Read(packet, out passiveSkillList);
					System.Collections.Generic.List<Shared.ActiveSkillInfo> activeSkillList;
					Shared.DataMarshaler.Read(packet, out activeSkillList);
					System.Collections.Generic.List<Shared.BuyDungeonBuff> buyDungeonBuffList;
					Shared.DataMarshaler.Read(packet, out buyDungeonBuffList);
					
					core.PostCheckReadMessage(packet,RmiName_SendRoomInfoNotify);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// roomInfo is appended through whatever ToString Shared.RoomInfo provides,
						// while the five lists contribute only their type names.
						strLog += roomInfo + ",";
						strLog += displayInfo + ",";
						strLog += equipPetList + ",";
						strLog += passiveSkillList + ",";
						strLog += activeSkillList + ",";
						strLog += buyDungeonBuffList + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.SendRoomInfoNotify, RmiName_SendRoomInfoNotify, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.SendRoomInfoNotify;
						summary.rmiName = RmiName_SendRoomInfoNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					// Six decoded values are passed by position, in read order, after remote and
					// rmiContext.
					bool __ret = SendRoomInfoNotify(remote,rmiContext,roomInfo,displayInfo,equipPetList,passiveSkillList,activeSkillList,buyDungeonBuffList);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SendRoomInfoNotify);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.SendRoomInfoNotify;
						summary.rmiName = RmiName_SendRoomInfoNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// errorCode only. The pattern matches StartStoryBookRet, LoadingDoneRet,
			// ReconnectStoryBookRet and ResurrectionRet, which differ only by ID and handler.
			case (ushort)Common.LeaveStoryBookRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					
					core.PostCheckReadMessage(packet,RmiName_LeaveStoryBookRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.LeaveStoryBookRet, RmiName_LeaveStoryBookRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.LeaveStoryBookRet;
						summary.rmiName = RmiName_LeaveStoryBookRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = LeaveStoryBookRet(remote,rmiContext,errorCode);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_LeaveStoryBookRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.LeaveStoryBookRet;
						summary.rmiName = RmiName_LeaveStoryBookRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// Carries a single int charUID. The sender is identified separately by remote, so the
			// two are independent values and the stub does not compare them.
			case (ushort)Common.LeaveStoryBookNotify:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int charUID;
					Nettention.Proud.Marshaler.Read(packet, out charUID);
					
					core.PostCheckReadMessage(packet,RmiName_LeaveStoryBookNotify);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += charUID.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.LeaveStoryBookNotify, RmiName_LeaveStoryBookNotify, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.LeaveStoryBookNotify;
						summary.rmiName = RmiName_LeaveStoryBookNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = LeaveStoryBookNotify(remote,rmiContext,charUID);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_LeaveStoryBookNotify);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.LeaveStoryBookNotify;
						summary.rmiName = RmiName_LeaveStoryBookNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// errorCode only; as in every case, a false from the handler produces the warning and
			// the message still counts as handled.
			case (ushort)Common.StartStoryBookRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					
					core.PostCheckReadMessage(packet,RmiName_StartStoryBookRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.StartStoryBookRet, RmiName_StartStoryBookRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.StartStoryBookRet;
						summary.rmiName = RmiName_StartStoryBookRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = StartStoryBookRet(remote,rmiContext,errorCode);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_StartStoryBookRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.StartStoryBookRet;
						summary.rmiName = RmiName_StartStoryBookRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// A single int roomID; roomID 12 logs as "12,".
			case (ushort)Common.StartStoryNotify:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int roomID;
					Nettention.Proud.Marshaler.Read(packet, out roomID);
					
					core.PostCheckReadMessage(packet,RmiName_StartStoryNotify);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += roomID.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.StartStoryNotify, RmiName_StartStoryNotify, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.StartStoryNotify;
						summary.rmiName = RmiName_StartStoryNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = StartStoryNotify(remote,rmiContext,roomID);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_StartStoryNotify);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.StartStoryNotify;
						summary.rmiName = RmiName_StartStoryNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// Uses both marshalers in one message: roomID goes through Nettention.Proud.Marshaler,
			// then peerCharUID as a List<int> through Shared.DataMarshaler.
			case (ushort)Common.PartyPeerRankNotify:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int roomID;
					Nettention.Proud.Marshaler.Read(packet, out roomID);
					System.Collections.Generic.List<int> peerCharUID;
					Shared.DataMarshaler.Read(packet, out peerCharUID);
					
					core.PostCheckReadMessage(packet,RmiName_PartyPeerRankNotify);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += roomID.ToString() + ",";
						// peerCharUID is a list, so its log field is the List type name, not the
						// UIDs it holds.
						strLog += peerCharUID + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.PartyPeerRankNotify, RmiName_PartyPeerRankNotify, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.PartyPeerRankNotify;
						summary.rmiName = RmiName_PartyPeerRankNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = PartyPeerRankNotify(remote,rmiContext,roomID,peerCharUID);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_PartyPeerRankNotify);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.PartyPeerRankNotify;
						summary.rmiName = RmiName_PartyPeerRankNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// errorCode is read first and roomID second. SavePointStoryRet, EndStoryRet and
			// RoomStartCountRet share this layout.
			case (ushort)Common.SavePointStoryRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int roomID;
					Nettention.Proud.Marshaler.Read(packet, out roomID);
					
					core.PostCheckReadMessage(packet,RmiName_SavePointStoryRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode.ToString() + ",";
						strLog += roomID.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.SavePointStoryRet, RmiName_SavePointStoryRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.SavePointStoryRet;
						summary.rmiName = RmiName_SavePointStoryRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = SavePointStoryRet(remote,rmiContext,errorCode,roomID);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SavePointStoryRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.SavePointStoryRet;
						summary.rmiName = RmiName_SavePointStoryRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// roomID only; the matching Ret message above additionally carries an errorCode ahead
			// of the roomID.
			case (ushort)Common.SavePointStoryNotify:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int roomID;
					Nettention.Proud.Marshaler.Read(packet, out roomID);
					
					core.PostCheckReadMessage(packet,RmiName_SavePointStoryNotify);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += roomID.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.SavePointStoryNotify, RmiName_SavePointStoryNotify, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.SavePointStoryNotify;
						summary.rmiName = RmiName_SavePointStoryNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = SavePointStoryNotify(remote,rmiContext,roomID);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SavePointStoryNotify);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.SavePointStoryNotify;
						summary.rmiName = RmiName_SavePointStoryNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// The same int pair as SavePointStoryRet, with errorCode before roomID. A lambda
			// written for one of these three handlers would also fit the other two delegate types.
			case (ushort)Common.EndStoryRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int roomID;
					Nettention.Proud.Marshaler.Read(packet, out roomID);
					
					core.PostCheckReadMessage(packet,RmiName_EndStoryRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode.ToString() + ",";
						strLog += roomID.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.EndStoryRet, RmiName_EndStoryRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.EndStoryRet;
						summary.rmiName = RmiName_EndStoryRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = EndStoryRet(remote,rmiContext,errorCode,roomID);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_EndStoryRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.EndStoryRet;
						summary.rmiName = RmiName_EndStoryRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// Reads roomID, followed by a Shared.StoryBookResult decoded by Shared.DataMarshaler.
			case (ushort)Common.EndStoryNotify:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int roomID;
					Nettention.Proud.Marshaler.Read(packet, out roomID);
					Shared.StoryBookResult StoryBookResult;
					Shared.DataMarshaler.Read(packet, out StoryBookResult);
					
					core.PostCheckReadMessage(packet,RmiName_EndStoryNotify);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += roomID.ToString() + ",";
						// StoryBookResult is appended through its own ToString, whatever
						// Shared.StoryBookResult defines for it.
						strLog += StoryBookResult + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.EndStoryNotify, RmiName_EndStoryNotify, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.EndStoryNotify;
						summary.rmiName = RmiName_EndStoryNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = EndStoryNotify(remote,rmiContext,roomID,StoryBookResult);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_EndStoryNotify);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.EndStoryNotify;
						summary.rmiName = RmiName_EndStoryNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// errorCode only, handled exactly like LeaveStoryBookRet.
			case (ushort)Common.LoadingDoneRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					
					core.PostCheckReadMessage(packet,RmiName_LoadingDoneRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.LoadingDoneRet, RmiName_LoadingDoneRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.LoadingDoneRet;
						summary.rmiName = RmiName_LoadingDoneRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = LoadingDoneRet(remote,rmiContext,errorCode);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_LoadingDoneRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.LoadingDoneRet;
						summary.rmiName = RmiName_LoadingDoneRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// ID-only message. Its log text is empty, and profiling records only the time the
			// handler took.
			case (ushort)Common.AllReadyStartGame:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					
					core.PostCheckReadMessage(packet,RmiName_AllReadyStartGame);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.AllReadyStartGame, RmiName_AllReadyStartGame, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.AllReadyStartGame;
						summary.rmiName = RmiName_AllReadyStartGame;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = AllReadyStartGame(remote,rmiContext);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_AllReadyStartGame);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.AllReadyStartGame;
						summary.rmiName = RmiName_AllReadyStartGame;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// Four ints are read in the order errorCode, roomID, charUID, trgMonsterTID. Values 0,
			// 7, 300 and 5001 log as "0,7,300,5001,".
			case (ushort)Common.KillMonsterRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int roomID;
					Nettention.Proud.Marshaler.Read(packet, out roomID);
					int charUID;
					Nettention.Proud.Marshaler.Read(packet, out charUID);
					int trgMonsterTID;
					Nettention.Proud.Marshaler.Read(packet, out trgMonsterTID);
					
					core.PostCheckReadMessage(packet,RmiName_KillMonsterRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode.ToString() + ",";
						strLog += roomID.ToString() + ",";
						strLog += charUID.ToString() + ",";
						strLog += trgMonsterTID.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.KillMonsterRet, RmiName_KillMonsterRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.KillMonsterRet;
						summary.rmiName = RmiName_KillMonsterRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					// All four ints are forwarded in read order. The stub does not relate
					// trgMonsterTID to roomID or charUID.
					bool __ret = KillMonsterRet(remote,rmiContext,errorCode,roomID,charUID,trgMonsterTID);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_KillMonsterRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.KillMonsterRet;
						summary.rmiName = RmiName_KillMonsterRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// The single int is named characterUID here rather than charUID as elsewhere. It is
			// still read as one int and passed through unchanged.
			case (ushort)Common.GiveupStoryNotify:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int characterUID;
					Nettention.Proud.Marshaler.Read(packet, out characterUID);
					
					core.PostCheckReadMessage(packet,RmiName_GiveupStoryNotify);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += characterUID.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.GiveupStoryNotify, RmiName_GiveupStoryNotify, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.GiveupStoryNotify;
						summary.rmiName = RmiName_GiveupStoryNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = GiveupStoryNotify(remote,rmiContext,characterUID);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GiveupStoryNotify);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.GiveupStoryNotify;
						summary.rmiName = RmiName_GiveupStoryNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// Reads roomID and charUID as ints, then afterLevel as a byte. Room 12, character 300
			// and level 30 log as "12,300,30,".
			case (ushort)Common.UserLevelupNotify:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int roomID;
					Nettention.Proud.Marshaler.Read(packet, out roomID);
					int charUID;
					Nettention.Proud.Marshaler.Read(packet, out charUID);
					byte afterLevel;
					Nettention.Proud.Marshaler.Read(packet, out afterLevel);
					
					core.PostCheckReadMessage(packet,RmiName_UserLevelupNotify);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += roomID.ToString() + ",";
						strLog += charUID.ToString() + ",";
						strLog += afterLevel.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.UserLevelupNotify, RmiName_UserLevelupNotify, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.UserLevelupNotify;
						summary.rmiName = RmiName_UserLevelupNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = UserLevelupNotify(remote,rmiContext,roomID,charUID,afterLevel);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UserLevelupNotify);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.UserLevelupNotify;
						summary.rmiName = RmiName_UserLevelupNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// petUID (int), level (byte) and curExp (int) are read in that order, with the byte
			// between the two ints.
			case (ushort)Common.UpdatePetLevelRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int petUID;
					Nettention.Proud.Marshaler.Read(packet, out petUID);
					byte level;
					Nettention.Proud.Marshaler.Read(packet, out level);
					int curExp;
					Nettention.Proud.Marshaler.Read(packet, out curExp);
					
					core.PostCheckReadMessage(packet,RmiName_UpdatePetLevelRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += petUID.ToString() + ",";
						strLog += level.ToString() + ",";
						// Pet 88 at level 5 with curExp 1200 logs as "88,5,1200,".
						strLog += curExp.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.UpdatePetLevelRet, RmiName_UpdatePetLevelRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.UpdatePetLevelRet;
						summary.rmiName = RmiName_UpdatePetLevelRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = UpdatePetLevelRet(remote,rmiContext,petUID,level,curExp);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdatePetLevelRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.UpdatePetLevelRet;
						summary.rmiName = RmiName_UpdatePetLevelRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// errorCode then roomID, the same layout as SavePointStoryRet and EndStoryRet.
			case (ushort)Common.RoomStartCountRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int roomID;
					Nettention.Proud.Marshaler.Read(packet, out roomID);
					
					core.PostCheckReadMessage(packet,RmiName_RoomStartCountRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode.ToString() + ",";
						strLog += roomID.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.RoomStartCountRet, RmiName_RoomStartCountRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.RoomStartCountRet;
						summary.rmiName = RmiName_RoomStartCountRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = RoomStartCountRet(remote,rmiContext,errorCode,roomID);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RoomStartCountRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.RoomStartCountRet;
						summary.rmiName = RmiName_RoomStartCountRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// ID-only message, the Notify counterpart of RoomStartCountRet without its errorCode
			// and roomID.
			case (ushort)Common.RoomStartCountNotify:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					
					core.PostCheckReadMessage(packet,RmiName_RoomStartCountNotify);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.RoomStartCountNotify, RmiName_RoomStartCountNotify, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.RoomStartCountNotify;
						summary.rmiName = RmiName_RoomStartCountNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = RoomStartCountNotify(remote,rmiContext);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RoomStartCountNotify);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.RoomStartCountNotify;
						summary.rmiName = RmiName_RoomStartCountNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// errorCode then a byte slotNumber. This layout is shared with
			// InviteRoomFriendOrGuildRet.
			case (ushort)Common.OpenMyRoomSlotQuickJoinRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					byte slotNumber;
					Nettention.Proud.Marshaler.Read(packet, out slotNumber);
					
					core.PostCheckReadMessage(packet,RmiName_OpenMyRoomSlotQuickJoinRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode.ToString() + ",";
						strLog += slotNumber.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.OpenMyRoomSlotQuickJoinRet, RmiName_OpenMyRoomSlotQuickJoinRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.OpenMyRoomSlotQuickJoinRet;
						summary.rmiName = RmiName_OpenMyRoomSlotQuickJoinRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = OpenMyRoomSlotQuickJoinRet(remote,rmiContext,errorCode,slotNumber);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_OpenMyRoomSlotQuickJoinRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.OpenMyRoomSlotQuickJoinRet;
						summary.rmiName = RmiName_OpenMyRoomSlotQuickJoinRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// Same int-then-byte layout as OpenMyRoomSlotQuickJoinRet; errorCode 0 and slotNumber
			// 4 log as "0,4,".
			case (ushort)Common.InviteRoomFriendOrGuildRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					byte slotNumber;
					Nettention.Proud.Marshaler.Read(packet, out slotNumber);
					
					core.PostCheckReadMessage(packet,RmiName_InviteRoomFriendOrGuildRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode.ToString() + ",";
						strLog += slotNumber.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.InviteRoomFriendOrGuildRet, RmiName_InviteRoomFriendOrGuildRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.InviteRoomFriendOrGuildRet;
						summary.rmiName = RmiName_InviteRoomFriendOrGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = InviteRoomFriendOrGuildRet(remote,rmiContext,errorCode,slotNumber);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_InviteRoomFriendOrGuildRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.InviteRoomFriendOrGuildRet;
						summary.rmiName = RmiName_InviteRoomFriendOrGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// roomID is read through Nettention.Proud.Marshaler, then roomSlotArray as one
			// Shared.RoomSlotList through Shared.DataMarshaler.
			case (ushort)Common.ChangeRoomSlotStateNotify:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int roomID;
					Nettention.Proud.Marshaler.Read(packet, out roomID);
					Shared.RoomSlotList roomSlotArray;
					Shared.DataMarshaler.Read(packet, out roomSlotArray);
					
					core.PostCheckReadMessage(packet,RmiName_ChangeRoomSlotStateNotify);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += roomID.ToString() + ",";
						// roomSlotArray is appended through whatever ToString Shared.RoomSlotList
						// provides.
						strLog += roomSlotArray + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.ChangeRoomSlotStateNotify, RmiName_ChangeRoomSlotStateNotify, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.ChangeRoomSlotStateNotify;
						summary.rmiName = RmiName_ChangeRoomSlotStateNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = ChangeRoomSlotStateNotify(remote,rmiContext,roomID,roomSlotArray);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ChangeRoomSlotStateNotify);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.ChangeRoomSlotStateNotify;
						summary.rmiName = RmiName_ChangeRoomSlotStateNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// errorCode only, in the same form as the other single-errorCode cases.
			case (ushort)Common.ReconnectStoryBookRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					
					core.PostCheckReadMessage(packet,RmiName_ReconnectStoryBookRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.ReconnectStoryBookRet, RmiName_ReconnectStoryBookRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.ReconnectStoryBookRet;
						summary.rmiName = RmiName_ReconnectStoryBookRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = ReconnectStoryBookRet(remote,rmiContext,errorCode);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ReconnectStoryBookRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.ReconnectStoryBookRet;
						summary.rmiName = RmiName_ReconnectStoryBookRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				return true;
			// The final case is errorCode only. After it, any unmatched ID reaches the rewind
			// below.
			case (ushort)Common.ResurrectionRet:
				{
					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					
					core.PostCheckReadMessage(packet,RmiName_ResurrectionRet);
					if(enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode.ToString() + ",";
						NotifyCallFromStub((Nettention.Proud.RmiID)Common.ResurrectionRet, RmiName_ResurrectionRet, strLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.ResurrectionRet;
						summary.rmiName = RmiName_ResurrectionRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool __ret = ResurrectionRet(remote,rmiContext,errorCode);
					if(!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ResurrectionRet);

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = (Nettention.Proud.RmiID)Common.ResurrectionRet;
						summary.rmiName = RmiName_ResurrectionRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}

				}
				// As in every case, a matched ID ends in true even when the handler reported
				// false.
				return true;
			}

			// Reached only when no case matched. The offset, already past the ID, is rewound so
			// the message reads as untouched after the false return.
			packet.ReadOffset = messageOriginalOffset;
			return false;
		}

		/// <summary>
		/// Returns Common.RmiIDList as the IDs this stub reports. An ID in that list with no case
		/// in the switch above would still fall through to false.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList
		{
			get
			{
				return Common.RmiIDList;
			}
		}

		/// <summary>
		/// The handler signatures, listed alphabetically rather than in switch order; the order
		/// here has no effect on dispatch. Each one starts with the sender's HostID and the
		/// RmiContext built for the call, followed by the decoded parameters in read order.
		/// </summary>
		public delegate bool AllReadyStartGameDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
		public delegate bool ChangeRoomSlotStateNotifyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int roomID,Shared.RoomSlotList roomSlotArray);
		public delegate bool EndStoryNotifyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int roomID,Shared.StoryBookResult StoryBookResult);
		public delegate bool EndStoryRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,int roomID);
		public delegate bool EnterStoryBookServerRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,byte roomType);
		public delegate bool GiveupStoryNotifyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int characterUID);
		public delegate bool GoStoryBookServerRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,byte roomType);
		public delegate bool InviteReserveSlotRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode);
		public delegate bool InviteRoomFriendOrGuildRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,byte slotNumber);
		public delegate bool KillMonsterRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,int roomID,int charUID,int trgMonsterTID);
		public delegate bool LeaveStoryBookNotifyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int charUID);
		public delegate bool LeaveStoryBookRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode);
		public delegate bool LoadingDoneRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode);
		public delegate bool MatchingTimeOverRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
		/// <summary>
		/// Its list parameters carry the element types that Shared.DataMarshaler must be able to
		/// read. Changing one here requires the matching read in its case to change with it.
		/// </summary>
		public delegate bool NotifyBattleMemberInfoRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int captainCharUID,System.Collections.Generic.List<Shared.DisplayCharInfo> displayInfo,System.Collections.Generic.List<Shared.DbPetData> petList,System.Collections.Generic.List<int> peerCharUIDList,System.Collections.Generic.List<Shared.CharacterData> pvpRecordList,System.Collections.Generic.List<Shared.PassiveSkillInfo> passiveSkillList);
		public delegate bool NotifyBattleOverRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
		public delegate bool NotifyMemberLeaveRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int captainCharUID,int charUID,bool isGameOver);
		public delegate bool NotifyReleaseSlotDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,byte slot);
		public delegate bool NotifyStartBattleRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
		public delegate bool OpenMyRoomSlotQuickJoinRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,byte slotNumber);
		public delegate bool PartyPeerRankNotifyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int roomID,System.Collections.Generic.List<int> peerCharUID);
		public delegate bool ReadyDoneRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
		public delegate bool ReconnectStoryBookRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode);
		public delegate bool ResurrectionRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode);
		public delegate bool RoomStartCountNotifyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
		public delegate bool RoomStartCountRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,int roomID);
		public delegate bool SavePointStoryNotifyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int roomID);
		public delegate bool SavePointStoryRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode,int roomID);
		/// <summary>
		/// The widest signature: after the context come one Shared.RoomInfo and five lists,
		/// matching the six reads in the SendRoomInfoNotify case.
		/// </summary>
		public delegate bool SendRoomInfoNotifyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,Shared.RoomInfo roomInfo,System.Collections.Generic.List<Shared.DisplayCharInfo> displayInfo,System.Collections.Generic.List<Shared.DbPetData> equipPetList,System.Collections.Generic.List<Shared.PassiveSkillInfo> passiveSkillList,System.Collections.Generic.List<Shared.ActiveSkillInfo> activeSkillList,System.Collections.Generic.List<Shared.BuyDungeonBuff> buyDungeonBuffList);
		public delegate bool StartMatchingRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode);
		public delegate bool StartStoryBookRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int errorCode);
		public delegate bool StartStoryNotifyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int roomID);
		public delegate bool UpdatePetLevelRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int petUID,byte level,int curExp);
		/// <summary>
		/// The parameter types must stay short, int, int, int, byte, int, double, int, in that
		/// order, to match the eight reads in the UpdatePvPResultRet case.
		/// </summary>
		public delegate bool UpdatePvPResultRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,short gainPvPPoint,int totalPvPPoint,int win,int lose,byte consecutiveVictory,int myRanking,double myPercentRaning,int particiateCnt);
		public delegate bool UserLevelupNotifyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,int roomID,int charUID,byte afterLevel);
    }
    #endregion
}
