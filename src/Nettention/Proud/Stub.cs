/*
 * Decodes incoming login-server messages on the client and hands each one to a replaceable handler
 * delegate. ProcessReceivedMessage reads a leading message identifier and picks the matching case.
 * It reads that message's arguments in a fixed order, checks for leftover bytes, then calls the
 * handler field of the same name. Around each call it can emit a text trace of the arguments and,
 * when profiling is on, before and after summaries with the handler's elapsed time. Game code
 * takes part by assigning its own delegates to the handler fields, and an unrecognized identifier
 * leaves the message's read position as it was.
 */
using Nettention.Proud;

namespace Nettention.Proud {}


namespace LoginS2C
{
	/// <summary>
	/// One instance serves all eight login messages; enableNotifyCallFromStub, enableStubProfiling,
	/// core and the warning helpers it uses come from RmiStub.
	/// </summary>
	public class Stub : Nettention.Proud.RmiStub
	{
		/// <summary>
		/// These names are passed to tracing, profiling and warnings only; matching is done by the
		/// numeric identifier in each case, not by these strings.
		/// </summary>
		const string RmiName_RegisterGameServerRet = "RegisterGameServerRet";
		const string RmiName_NotifyBattleServerInfo = "NotifyBattleServerInfo";
		const string RmiName_NotifyDisconnectedServer = "NotifyDisconnectedServer";
		const string RmiName_GetGameServerIPRes = "GetGameServerIPRes";
		const string RmiName_EchoMessage = "EchoMessage";
		const string RmiName_ChangeChannelRet = "ChangeChannelRet";
		const string RmiName_CheckOtherDeviceLoginRet = "CheckOtherDeviceLoginRet";
		const string RmiName_NotifyStartCalPvPRanking = "NotifyStartCalPvPRanking";
		const string RmiName_First = RmiName_RegisterGameServerRet;


		// use this if you want to know the RMI invocation result.
		public Nettention.Proud.RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = new Nettention.Proud.RmiStub.AfterRmiInvocationDelegate(delegate(Nettention.Proud.AfterRmiSummary summary) {return;});

		// use this if you want to know that RMI is invoked.
		public Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = new Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate(delegate(Nettention.Proud.BeforeRmiSummary summary) {return;});

		/// <summary>
		/// The default handlers do nothing and return false. A message that arrives before game
		/// code assigns its own handler is still decoded and consumed, but it triggers
		/// ShowNotImplementedRmiWarning. A replacement must return true to avoid that warning.
		/// </summary>
		public RegisterGameServerRetDelegate RegisterGameServerRet = new RegisterGameServerRetDelegate(delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, byte serverNo, long pvpRankingTicks) { return false; } );
		/// <summary>
		/// The battle list is produced by Shared.DataMarshaler rather than
		/// Nettention.Proud.Marshaler, so its wire layout is set by that reader.
		/// </summary>
		public NotifyBattleServerInfoDelegate NotifyBattleServerInfo = new NotifyBattleServerInfoDelegate(delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.ConnectionInfo> battleList) { return false; } );
		public NotifyDisconnectedServerDelegate NotifyDisconnectedServer = new NotifyDisconnectedServerDelegate(delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int remoteBattle) { return false; } );
		/// <summary>
		/// The address and port arrive exactly as read from the wire; nothing here validates them.
		/// </summary>
		public GetGameServerIPResDelegate GetGameServerIPRes = new GetGameServerIPResDelegate(delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string ip, ushort port) { return false; } );
		public EchoMessageDelegate EchoMessage = new EchoMessageDelegate(delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string msg) { return false; } );
		/// <summary>
		/// Same ip-then-port pair as GetGameServerIPRes, preceded by a user id.
		/// </summary>
		public ChangeChannelRetDelegate ChangeChannelRet = new ChangeChannelRetDelegate(delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int userUID, string ip, ushort port) { return false; } );
		public CheckOtherDeviceLoginRetDelegate CheckOtherDeviceLoginRet = new CheckOtherDeviceLoginRetDelegate(delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int accountUID) { return false; } );
		/// <summary>
		/// The only handler with no payload arguments.
		/// </summary>
		public NotifyStartCalPvPRankingDelegate NotifyStartCalPvPRanking = new NotifyStartCalPvPRankingDelegate(delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; } );

		// use this if you want to process received RMI messages and direct them to your code.
		public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa,object hostTag)
		{
			// Captured once and reused in the profiling summaries; each RmiContext below reads the
			// same value from pa again.
			Nettention.Proud.HostID remote = pa.RemoteHostID;

			// A missing sender only produces a warning; processing continues and HostID_None is
			// passed on to the handler.
			if(remote == HostID.HostID_None)
			{
				base.ShowUnknownHostIDWarning(remote);
			}


						Nettention.Proud.Message messageContent = pa.ReadOnlyMessage;
			// Saved so that a failed or unrecognized identifier can put the read position back
			// before returning false, leaving the message as it arrived.
			int readOffsetOrg = messageContent.ReadOffset;
			
			Nettention.Proud.RmiID rmiID = new Nettention.Proud.RmiID();
			// The identifier is the first value in every message; if it cannot be read, nothing is
			// dispatched.
			if(!messageContent.Read(out rmiID))
			{
				messageContent.ReadOffset = readOffsetOrg;
				return false;
			}
		
			// Each case number must equal the identifier the server writes for that message; the
			// cases cover 1918 through 1925 with no gaps.
			switch(rmiID)
			{
			case (Nettention.Proud.RmiID)1918: // LoginS2C.RegisterGameServerRet
				{
					//  local stub

					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					// The context copies delivery details from the received message, so the
					// handler can check, for example, whether it was relayed or how it was
					// encrypted or compressed.
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed  = pa.IsRelayed;
					rmiContext.hostTag  = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					byte serverNo;
					// Arguments are read in the order the server wrote them: a byte, then a long.
					// Swapping these reads would shift every later value and misparse the message.
					Nettention.Proud.Marshaler.Read(messageContent, out serverNo );
					long pvpRankingTicks;
					Nettention.Proud.Marshaler.Read(messageContent, out pvpRankingTicks );

					// make sure there is no excessively received bytes.
					base.core.PostCheckReadMessage(messageContent, RmiName_RegisterGameServerRet);

					// Builds a trace by appending each argument followed by a comma; for serverNo
					// 3 and pvpRankingTicks 500 the result is "3,500,", trailing comma included.
					if(enableNotifyCallFromStub)
					{
						string sb = string.Empty;
						sb = sb + serverNo + ",";
						sb = sb + pvpRankingTicks + ",";

						NotifyCallFromStub((Nettention.Proud.RmiID)1918, RmiName_RegisterGameServerRet, sb);
					}

					// Summaries are built only when the inherited profiling flag is set; with it
					// off, BeforeRmiInvocation and AfterRmiInvocation are not called for this
					// message.
					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary beforeSummary = new Nettention.Proud.BeforeRmiSummary();
						beforeSummary.rmiID = (Nettention.Proud.RmiID)1918;
						beforeSummary.rmiName = RmiName_RegisterGameServerRet;
						beforeSummary.hostID = remote;
						beforeSummary.hostTag = hostTag;
						// Runs just before the handler with the identifier, name, sender and tag;
						// no elapsed time exists yet.
						BeforeRmiInvocation(beforeSummary);
					}
					// Taken whether or not profiling is on, so every message costs one clock read
					// even when the value is discarded.
					long beforeTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler runs only after all reads and the trailing-byte check, so it
					// sees fully decoded arguments.
					bool ret = RegisterGameServerRet(remote,rmiContext,serverNo,pvpRankingTicks);

					// A false result does not fail the dispatch: the warning is shown and the
					// method still returns true below, because the message was recognized.
					if(!ret)
					{
						base.core.ShowNotImplementedRmiWarning(RmiName_RegisterGameServerRet);
					}

			
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary afterSummary = new Nettention.Proud.AfterRmiSummary();
						afterSummary.rmiID = (Nettention.Proud.RmiID)1918;
						afterSummary.rmiName = RmiName_RegisterGameServerRet;
						afterSummary.hostID = remote;
						afterSummary.hostTag = hostTag;
						// Elapsed time is in milliseconds across the handler call alone; a start
						// of 1000 and an end of 1004 reports 4.
						afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - beforeTime;
						AfterRmiInvocation(afterSummary);
					}

			
					
				}
				break;
			
			case (Nettention.Proud.RmiID)1919: // LoginS2C.NotifyBattleServerInfo
				{
					//  local stub

					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed  = pa.IsRelayed;
					rmiContext.hostTag  = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					System.Collections.Generic.List<Shared.ConnectionInfo> battleList;
					// The byte layout of each Shared.ConnectionInfo is decided by this reader and
					// must match what the server writes.
					Shared.DataMarshaler.Read(messageContent, out battleList );

					// make sure there is no excessively received bytes.
					base.core.PostCheckReadMessage(messageContent, RmiName_NotifyBattleServerInfo);

					if(enableNotifyCallFromStub)
					{
						string sb = string.Empty;
						// Concatenating a List calls its ToString, which yields the type name, so
						// this trace shows no element values.
						sb = sb + battleList + ",";

						NotifyCallFromStub((Nettention.Proud.RmiID)1919, RmiName_NotifyBattleServerInfo, sb);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary beforeSummary = new Nettention.Proud.BeforeRmiSummary();
						beforeSummary.rmiID = (Nettention.Proud.RmiID)1919;
						beforeSummary.rmiName = RmiName_NotifyBattleServerInfo;
						beforeSummary.hostID = remote;
						beforeSummary.hostTag = hostTag;
						BeforeRmiInvocation(beforeSummary);
					}
					long beforeTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool ret = NotifyBattleServerInfo(remote,rmiContext,battleList);

					if(!ret)
					{
						base.core.ShowNotImplementedRmiWarning(RmiName_NotifyBattleServerInfo);
					}

			
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary afterSummary = new Nettention.Proud.AfterRmiSummary();
						afterSummary.rmiID = (Nettention.Proud.RmiID)1919;
						afterSummary.rmiName = RmiName_NotifyBattleServerInfo;
						afterSummary.hostID = remote;
						afterSummary.hostTag = hostTag;
						afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - beforeTime;
						AfterRmiInvocation(afterSummary);
					}

			
					
				}
				break;
			
			case (Nettention.Proud.RmiID)1920: // LoginS2C.NotifyDisconnectedServer
				{
					//  local stub

					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed  = pa.IsRelayed;
					rmiContext.hostTag  = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					int remoteBattle;
					// One int is the whole payload; the check below reports any bytes beyond it.
					Nettention.Proud.Marshaler.Read(messageContent, out remoteBattle );

					// make sure there is no excessively received bytes.
					base.core.PostCheckReadMessage(messageContent, RmiName_NotifyDisconnectedServer);

					if(enableNotifyCallFromStub)
					{
						string sb = string.Empty;
						sb = sb + remoteBattle + ",";

						NotifyCallFromStub((Nettention.Proud.RmiID)1920, RmiName_NotifyDisconnectedServer, sb);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary beforeSummary = new Nettention.Proud.BeforeRmiSummary();
						beforeSummary.rmiID = (Nettention.Proud.RmiID)1920;
						beforeSummary.rmiName = RmiName_NotifyDisconnectedServer;
						beforeSummary.hostID = remote;
						beforeSummary.hostTag = hostTag;
						BeforeRmiInvocation(beforeSummary);
					}
					long beforeTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The battle value is passed on as read; this stub keeps no record of which
					// servers are connected.
					bool ret = NotifyDisconnectedServer(remote,rmiContext,remoteBattle);

					if(!ret)
					{
						base.core.ShowNotImplementedRmiWarning(RmiName_NotifyDisconnectedServer);
					}

			
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary afterSummary = new Nettention.Proud.AfterRmiSummary();
						afterSummary.rmiID = (Nettention.Proud.RmiID)1920;
						afterSummary.rmiName = RmiName_NotifyDisconnectedServer;
						afterSummary.hostID = remote;
						afterSummary.hostTag = hostTag;
						afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - beforeTime;
						AfterRmiInvocation(afterSummary);
					}

			
					
				}
				break;
			
			case (Nettention.Proud.RmiID)1921: // LoginS2C.GetGameServerIPRes
				{
					//  local stub

					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed  = pa.IsRelayed;
					rmiContext.hostTag  = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					string ip;
					// The string is read before the port, matching the server's write order of ip
					// then port.
					Nettention.Proud.Marshaler.Read(messageContent, out ip );
					ushort port;
					Nettention.Proud.Marshaler.Read(messageContent, out port );

					// make sure there is no excessively received bytes.
					base.core.PostCheckReadMessage(messageContent, RmiName_GetGameServerIPRes);

					if(enableNotifyCallFromStub)
					{
						string sb = string.Empty;
						// Both values are appended with a trailing comma each, giving
						// "<ip>,<port>," in the trace.
						sb = sb + ip + ",";
						sb = sb + port + ",";

						NotifyCallFromStub((Nettention.Proud.RmiID)1921, RmiName_GetGameServerIPRes, sb);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary beforeSummary = new Nettention.Proud.BeforeRmiSummary();
						beforeSummary.rmiID = (Nettention.Proud.RmiID)1921;
						beforeSummary.rmiName = RmiName_GetGameServerIPRes;
						beforeSummary.hostID = remote;
						beforeSummary.hostTag = hostTag;
						BeforeRmiInvocation(beforeSummary);
					}
					long beforeTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool ret = GetGameServerIPRes(remote,rmiContext,ip,port);

					if(!ret)
					{
						base.core.ShowNotImplementedRmiWarning(RmiName_GetGameServerIPRes);
					}

			
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary afterSummary = new Nettention.Proud.AfterRmiSummary();
						afterSummary.rmiID = (Nettention.Proud.RmiID)1921;
						afterSummary.rmiName = RmiName_GetGameServerIPRes;
						afterSummary.hostID = remote;
						afterSummary.hostTag = hostTag;
						afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - beforeTime;
						AfterRmiInvocation(afterSummary);
					}

			
					
				}
				break;
			
			case (Nettention.Proud.RmiID)1922: // LoginS2C.EchoMessage
				{
					//  local stub

					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed  = pa.IsRelayed;
					rmiContext.hostTag  = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					string msg;
					Nettention.Proud.Marshaler.Read(messageContent, out msg );

					// make sure there is no excessively received bytes.
					base.core.PostCheckReadMessage(messageContent, RmiName_EchoMessage);

					if(enableNotifyCallFromStub)
					{
						string sb = string.Empty;
						// For msg "hi" the trace is "hi,"; a null msg concatenates as an empty
						// string, giving ",".
						sb = sb + msg + ",";

						NotifyCallFromStub((Nettention.Proud.RmiID)1922, RmiName_EchoMessage, sb);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary beforeSummary = new Nettention.Proud.BeforeRmiSummary();
						beforeSummary.rmiID = (Nettention.Proud.RmiID)1922;
						beforeSummary.rmiName = RmiName_EchoMessage;
						beforeSummary.hostID = remote;
						beforeSummary.hostTag = hostTag;
						BeforeRmiInvocation(beforeSummary);
					}
					long beforeTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The text goes to the handler unchanged; this stub sends nothing back.
					bool ret = EchoMessage(remote,rmiContext,msg);

					if(!ret)
					{
						base.core.ShowNotImplementedRmiWarning(RmiName_EchoMessage);
					}

			
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary afterSummary = new Nettention.Proud.AfterRmiSummary();
						afterSummary.rmiID = (Nettention.Proud.RmiID)1922;
						afterSummary.rmiName = RmiName_EchoMessage;
						afterSummary.hostID = remote;
						afterSummary.hostTag = hostTag;
						afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - beforeTime;
						AfterRmiInvocation(afterSummary);
					}

			
					
				}
				break;
			
			case (Nettention.Proud.RmiID)1923: // LoginS2C.ChangeChannelRet
				{
					//  local stub

					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed  = pa.IsRelayed;
					rmiContext.hostTag  = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					int userUID;
					// The three values are read in wire order: user id, then address string, then
					// port.
					Nettention.Proud.Marshaler.Read(messageContent, out userUID );
					string ip;
					Nettention.Proud.Marshaler.Read(messageContent, out ip );
					ushort port;
					Nettention.Proud.Marshaler.Read(messageContent, out port );

					// make sure there is no excessively received bytes.
					base.core.PostCheckReadMessage(messageContent, RmiName_ChangeChannelRet);

					if(enableNotifyCallFromStub)
					{
						string sb = string.Empty;
						sb = sb + userUID + ",";
						sb = sb + ip + ",";
						sb = sb + port + ",";

						NotifyCallFromStub((Nettention.Proud.RmiID)1923, RmiName_ChangeChannelRet, sb);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary beforeSummary = new Nettention.Proud.BeforeRmiSummary();
						beforeSummary.rmiID = (Nettention.Proud.RmiID)1923;
						beforeSummary.rmiName = RmiName_ChangeChannelRet;
						beforeSummary.hostID = remote;
						beforeSummary.hostTag = hostTag;
						BeforeRmiInvocation(beforeSummary);
					}
					long beforeTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// Arguments are passed in the same order they were read, matching
					// ChangeChannelRetDelegate.
					bool ret = ChangeChannelRet(remote,rmiContext,userUID,ip,port);

					if(!ret)
					{
						base.core.ShowNotImplementedRmiWarning(RmiName_ChangeChannelRet);
					}

			
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary afterSummary = new Nettention.Proud.AfterRmiSummary();
						afterSummary.rmiID = (Nettention.Proud.RmiID)1923;
						afterSummary.rmiName = RmiName_ChangeChannelRet;
						afterSummary.hostID = remote;
						afterSummary.hostTag = hostTag;
						afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - beforeTime;
						AfterRmiInvocation(afterSummary);
					}

			
					
				}
				break;
			
			case (Nettention.Proud.RmiID)1924: // LoginS2C.CheckOtherDeviceLoginRet
				{
					//  local stub

					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed  = pa.IsRelayed;
					rmiContext.hostTag  = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					int accountUID;
					// One int is the whole payload for this message.
					Nettention.Proud.Marshaler.Read(messageContent, out accountUID );

					// make sure there is no excessively received bytes.
					base.core.PostCheckReadMessage(messageContent, RmiName_CheckOtherDeviceLoginRet);

					if(enableNotifyCallFromStub)
					{
						string sb = string.Empty;
						sb = sb + accountUID + ",";

						NotifyCallFromStub((Nettention.Proud.RmiID)1924, RmiName_CheckOtherDeviceLoginRet, sb);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary beforeSummary = new Nettention.Proud.BeforeRmiSummary();
						beforeSummary.rmiID = (Nettention.Proud.RmiID)1924;
						beforeSummary.rmiName = RmiName_CheckOtherDeviceLoginRet;
						beforeSummary.hostID = remote;
						beforeSummary.hostTag = hostTag;
						BeforeRmiInvocation(beforeSummary);
					}
					long beforeTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool ret = CheckOtherDeviceLoginRet(remote,rmiContext,accountUID);

					if(!ret)
					{
						base.core.ShowNotImplementedRmiWarning(RmiName_CheckOtherDeviceLoginRet);
					}

			
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary afterSummary = new Nettention.Proud.AfterRmiSummary();
						afterSummary.rmiID = (Nettention.Proud.RmiID)1924;
						afterSummary.rmiName = RmiName_CheckOtherDeviceLoginRet;
						afterSummary.hostID = remote;
						afterSummary.hostTag = hostTag;
						afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - beforeTime;
						AfterRmiInvocation(afterSummary);
					}

			
					
				}
				break;
			
			case (Nettention.Proud.RmiID)1925: // LoginS2C.NotifyStartCalPvPRanking
				{
					//  local stub

					Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed  = pa.IsRelayed;
					rmiContext.hostTag  = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;


					// make sure there is no excessively received bytes.
					base.core.PostCheckReadMessage(messageContent, RmiName_NotifyStartCalPvPRanking);

					if(enableNotifyCallFromStub)
					{
						// Stays empty because there are no arguments to trace.
						string sb = string.Empty;

						NotifyCallFromStub((Nettention.Proud.RmiID)1925, RmiName_NotifyStartCalPvPRanking, sb);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary beforeSummary = new Nettention.Proud.BeforeRmiSummary();
						beforeSummary.rmiID = (Nettention.Proud.RmiID)1925;
						beforeSummary.rmiName = RmiName_NotifyStartCalPvPRanking;
						beforeSummary.hostID = remote;
						beforeSummary.hostTag = hostTag;
						BeforeRmiInvocation(beforeSummary);
					}
					long beforeTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler gets only the sender and context, since the message itself
					// carries no values.
					bool ret = NotifyStartCalPvPRanking(remote,rmiContext);

					if(!ret)
					{
						base.core.ShowNotImplementedRmiWarning(RmiName_NotifyStartCalPvPRanking);
					}

			
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary afterSummary = new Nettention.Proud.AfterRmiSummary();
						afterSummary.rmiID = (Nettention.Proud.RmiID)1925;
						afterSummary.rmiName = RmiName_NotifyStartCalPvPRanking;
						afterSummary.hostID = remote;
						afterSummary.hostTag = hostTag;
						afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - beforeTime;
						AfterRmiInvocation(afterSummary);
					}

			
					
				}
				break;
			// An identifier outside 1918–1925 restores the read position and reports the message
			// as not handled by this stub.
			default:
				messageContent.ReadOffset = readOffsetOrg;
				return false;
			}

			// Reached for every recognized identifier, whatever its handler returned.
			return true;
		}


		/// <summary>
		/// Reports which identifiers this stub handles by returning Common.RmiIDList from this
		/// namespace; keep that list matched to the cases 1918–1925 in the switch.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList
		{
			get
			{
				return Common.RmiIDList;
			}
		}

		// RegisterGameServerRet
		public delegate bool RegisterGameServerRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, byte serverNo, long pvpRankingTicks);
		/// <summary>
		/// Every handler signature starts with the sender and the context, followed by the decoded
		/// arguments in wire order. Changing one means changing the matching field default and the
		/// call in its case.
		/// </summary>
		public delegate bool NotifyBattleServerInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.ConnectionInfo> battleList);
		public delegate bool NotifyDisconnectedServerDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int remoteBattle);
		public delegate bool GetGameServerIPResDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string ip, ushort port);
		public delegate bool EchoMessageDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string msg);
		public delegate bool ChangeChannelRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int userUID, string ip, ushort port);
		public delegate bool CheckOtherDeviceLoginRetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int accountUID);
		public delegate bool NotifyStartCalPvPRankingDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);

	}
	



}
