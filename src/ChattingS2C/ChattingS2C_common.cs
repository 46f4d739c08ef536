/*
 * Builds and parses the server-to-client chat replies as ProudNet remote calls. The Proxy side
 * writes a numeric message ID and then each argument in a fixed order, and hands the message to
 * RmiSend for one host or an array of hosts. The Stub side reads the ID, reads the same arguments
 * in the same order, and passes them to a public delegate field that the game replaces with its
 * own handler. Optional log and Before/After timing hooks wrap each handler call. Both sides
 * hard-code the IDs and the argument order, so a change to one side must be made on the other too.
 */
using System;
using Nettention.Proud;

namespace ChattingS2C
{
	/// <summary>
	/// Each send method builds a new Message, so calls share no buffer. The only shared input is
	/// core's packet mode.
	/// </summary>
	public class Proxy : RmiProxy
	{
		/// <summary>
		/// These names go to RmiSend with each message next to the numeric ID. The Stub keeps an
		/// identical set for its own logging and profiling.
		/// </summary>
		private const string RmiName_RegisterToChattingServerRet	= "RegisterToChattingServerRet";
		private const string RmiName_EnrollUserDataRet	= "EnrollUserDataRet";
		private const string RmiName_EnterChannelRet	= "EnterChannelRet";
		private const string RmiName_ChangeChannelRet	= "ChangeChannelRet";
		private const string RmiName_SendChattingMsgRet	= "SendChattingMsgRet";
		private const string RmiName_NotifyChattingMsgRet	= "NotifyChattingMsgRet";
		private const string RmiName_First					= "RegisterToChattingServerRet";

		/// <summary>
		/// Single-host overload. It builds the same message as the array overload below, then wraps
		/// the host so that both end in the same RmiSend call.
		/// </summary>
		public bool RegisterToChattingServerRet(HostID remote,RmiContext rmiContext, int index)
		{
			Message __msg = new Message();
			// The mode is read from core on every call, so a change to core's setting takes effect
			// on the next message built.
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			
			// The ID is always written first, because the Stub reads it first and switches on it.
			// The same number is passed again to RmiSend, and both places must stay in step.
			RmiID __msgID = (RmiID)5301;
			__msg.Write(__msgID);
			
			// The argument follows the ID. The Stub reads an int in this exact position for ID
			// 5301.
			Marshaler.Write(__msg, index);

			// A one-element array lets the single-host overload reuse the multi-host RmiSend path.
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			// Returns RmiSend's result unchanged. The method adds no success check of its own.
			return RmiSend(remotes, rmiContext, __msg, RmiName_RegisterToChattingServerRet, (RmiID)5301);
		}

		/// <summary>
		/// Multi-host overload. One message is built and given to RmiSend with the whole remotes
		/// array.
		/// </summary>
		public bool RegisterToChattingServerRet(HostID[] remotes, RmiContext rmiContext, int index)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			
			RmiID __msgID = (RmiID)5301;
			__msg.Write(__msgID);
			
			Marshaler.Write(__msg, index);

			return RmiSend(remotes, rmiContext, __msg, RmiName_RegisterToChattingServerRet, (RmiID)5301);
		}

		/// <summary>
		/// No arguments: the payload is only the ID, and the Stub reads nothing after it for 5302.
		/// </summary>
		public bool EnrollUserDataRet(HostID remote,RmiContext rmiContext)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			
			RmiID __msgID = (RmiID)5302;
			__msg.Write(__msgID);
			
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_EnrollUserDataRet, (RmiID)5302);
		}

		public bool EnrollUserDataRet(HostID[] remotes, RmiContext rmiContext)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			
			RmiID __msgID = (RmiID)5302;
			__msg.Write(__msgID);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_EnrollUserDataRet, (RmiID)5302);
		}

		public bool EnterChannelRet(HostID remote,RmiContext rmiContext, int myChannel)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			
			RmiID __msgID = (RmiID)5303;
			__msg.Write(__msgID);
			
			// The channel number is the only field after the ID, matching the single int read in
			// the Stub's 5303 case.
			Marshaler.Write(__msg, myChannel);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_EnterChannelRet, (RmiID)5303);
		}

		public bool EnterChannelRet(HostID[] remotes, RmiContext rmiContext, int myChannel)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			
			RmiID __msgID = (RmiID)5303;
			__msg.Write(__msgID);
			
			Marshaler.Write(__msg, myChannel);

			return RmiSend(remotes, rmiContext, __msg, RmiName_EnterChannelRet, (RmiID)5303);
		}

		public bool ChangeChannelRet(HostID remote,RmiContext rmiContext, int errorCode, int tarChannel)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			
			RmiID __msgID = (RmiID)5304;
			__msg.Write(__msgID);
			
			// errorCode must precede tarChannel. Both are int, so swapping the writes here or the
			// reads in the Stub would silently swap the values rather than fail.
			Marshaler.Write(__msg, errorCode);
			Marshaler.Write(__msg, tarChannel);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ChangeChannelRet, (RmiID)5304);
		}

		public bool ChangeChannelRet(HostID[] remotes, RmiContext rmiContext, int errorCode, int tarChannel)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			
			RmiID __msgID = (RmiID)5304;
			__msg.Write(__msgID);
			
			Marshaler.Write(__msg, errorCode);
			Marshaler.Write(__msg, tarChannel);

			return RmiSend(remotes, rmiContext, __msg, RmiName_ChangeChannelRet, (RmiID)5304);
		}

		public bool SendChattingMsgRet(HostID remote,RmiContext rmiContext, int errorCode, byte chatType)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			
			RmiID __msgID = (RmiID)5305;
			__msg.Write(__msgID);
			
			// errorCode is written as an int and chatType as a single byte. The Stub reads them
			// with the same types in the same order.
			Marshaler.Write(__msg, errorCode);
			Marshaler.Write(__msg, chatType);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_SendChattingMsgRet, (RmiID)5305);
		}

		public bool SendChattingMsgRet(HostID[] remotes, RmiContext rmiContext, int errorCode, byte chatType)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			
			RmiID __msgID = (RmiID)5305;
			__msg.Write(__msgID);
			
			Marshaler.Write(__msg, errorCode);
			Marshaler.Write(__msg, chatType);

			return RmiSend(remotes, rmiContext, __msg, RmiName_SendChattingMsgRet, (RmiID)5305);
		}

		public bool NotifyChattingMsgRet(HostID remote,RmiContext rmiContext, Shared.ChattingMsg msg)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			
			RmiID __msgID = (RmiID)5306;
			__msg.Write(__msgID);
			
			// The chat message is written with Shared.DataMarshaler, not Marshaler. The Stub's
			// 5306 case reads it with the same class, so the two must change together.
			Shared.DataMarshaler.Write(__msg, msg);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyChattingMsgRet, (RmiID)5306);
		}

		public bool NotifyChattingMsgRet(HostID[] remotes, RmiContext rmiContext, Shared.ChattingMsg msg)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			
			RmiID __msgID = (RmiID)5306;
			__msg.Write(__msgID);
			
			Shared.DataMarshaler.Write(__msg, msg);

			return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyChattingMsgRet, (RmiID)5306);
		}

		/// <summary>
		/// Proxy and Stub return the same Common.RmiIDList, so both sides report the same set of
		/// IDs.
		/// </summary>
		public override RmiID[] GetRmiIDList()
		{
			return Common.RmiIDList;
		}
	}
}


namespace ChattingS2C
{
	/// <summary>
	/// Receiving side: decodes a message by its leading ID and dispatches it to the matching
	/// delegate field below.
	/// </summary>
	public class Stub : RmiStub
	{
		private const string RmiName_RegisterToChattingServerRet	= "RegisterToChattingServerRet";
		private const string RmiName_EnrollUserDataRet	= "EnrollUserDataRet";
		private const string RmiName_EnterChannelRet	= "EnterChannelRet";
		private const string RmiName_ChangeChannelRet	= "ChangeChannelRet";
		private const string RmiName_SendChattingMsgRet	= "SendChattingMsgRet";
		private const string RmiName_NotifyChattingMsgRet	= "NotifyChattingMsgRet";
		private const string RmiName_First					= "RegisterToChattingServerRet";

		// RegisterToChattingServerRet return value should be passed to Return
		public delegate bool RegisterToChattingServerRetDelegate(HostID remote,RmiContext rmiContext, int index);
		/// <summary>
		/// The default handler returns false, so until the game assigns its own, every message with
		/// this ID triggers ShowNotImplementedRmiWarning. Assigned handlers should return true once
		/// the message is handled.
		/// </summary>
		public RegisterToChattingServerRetDelegate RegisterToChattingServerRet = delegate { return false; };
		// EnrollUserDataRet return value should be passed to Return
		public delegate bool EnrollUserDataRetDelegate(HostID remote,RmiContext rmiContext);
		public EnrollUserDataRetDelegate EnrollUserDataRet = delegate { return false; };
		// EnterChannelRet return value should be passed to Return
		public delegate bool EnterChannelRetDelegate(HostID remote,RmiContext rmiContext, int myChannel);
		public EnterChannelRetDelegate EnterChannelRet = delegate { return false; };
		// ChangeChannelRet return value should be passed to Return
		public delegate bool ChangeChannelRetDelegate(HostID remote,RmiContext rmiContext, int errorCode, int tarChannel);
		public ChangeChannelRetDelegate ChangeChannelRet = delegate { return false; };
		// SendChattingMsgRet return value should be passed to Return
		public delegate bool SendChattingMsgRetDelegate(HostID remote,RmiContext rmiContext, int errorCode, byte chatType);
		public SendChattingMsgRetDelegate SendChattingMsgRet = delegate { return false; };
		// NotifyChattingMsgRet return value should be passed to Return
		public delegate bool NotifyChattingMsgRetDelegate(HostID remote,RmiContext rmiContext, Shared.ChattingMsg msg);
		public NotifyChattingMsgRetDelegate NotifyChattingMsgRet = delegate { return false; };

		/// <summary>
		/// Both hooks default to empty delegates, so invoking them is harmless. They are called
		/// only when enableStubProfiling is set.
		/// </summary>
		public RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = delegate {};
		public RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate {};

		/// <summary>
		/// Returns true when the leading ID is one of 5301–5306 and its handler was invoked,
		/// whatever the handler returned. Returns false, with the read offset restored, when the ID
		/// cannot be read or matches none of them.
		/// </summary>
		public override bool ProcessReceivedMessage(ReceivedMessage pa, Object hostTag )
		{
			HostID remote = pa.RemoteHostID;
			// A missing sender only produces a warning. Decoding and dispatch still continue with
			// this remote value.
			if( remote == HostID.HostID_None )
			{
				base.ShowUnknownHostIDWarning(remote);
			}
			Message __msg = pa.ReadOnlyMessage;
			// The starting offset is saved so that both false paths can rewind the message to
			// where it was before this call.
			int messageReadOffsetBak = __msg.ReadOffset;

			RmiID __msgID;
			if (!__msg.Read(out __msgID))
			{
				__msg.ReadOffset = messageReadOffsetBak;
				return false; // msg format mismatch.
			}
			switch(__msgID)
			{
			case (RmiID)5301:
				{
					// The context is built from the received message's metadata, so the handler
					// can see the sender, relay flag, host tag and encryption and compression
					// modes without reading the message itself.
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed; 
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					int index;
					// Reads the int from the position the Proxy's RegisterToChattingServerRet
					// writes it.
					Marshaler.Read(__msg, out index);

					// Called after every argument is read and before the log, hooks or handler,
					// with the RMI name of this case.
					core.PostCheckReadMessage(__msg, RmiName_RegisterToChattingServerRet);

					if( enableNotifyCallFromStub )
					{
						// The log text is each argument's ToString followed by a comma. For
						// example, index 3 gives "3,".
						string strLog = string.Empty;
						strLog += index.ToString() +",";
						NotifyCallFromStub( (RmiID)5301, RmiName_RegisterToChattingServerRet, strLog);
					}

					if( enableStubProfiling )
					{
						BeforeRmiSummary before_summary = new BeforeRmiSummary();
						before_summary.rmiID = (RmiID)5301;
						before_summary.rmiName = RmiName_RegisterToChattingServerRet;
						before_summary.hostID = remote;
						before_summary.hostTag = hostTag;
						BeforeRmiInvocation( before_summary );
					}
					// The start time is taken even when profiling is off. It is only used to
					// compute elapsedTime when profiling is on, and that time covers the handler
					// and any not-implemented warning.
					long __stopWatch = PreciseCurrentTime.GetTimeMs();
					// A false return shows the warning, but the case still breaks normally and the
					// method returns true.
					bool __ret = RegisterToChattingServerRet(remote,rmiContext, index);
					if( !__ret )
					{
						core.ShowNotImplementedRmiWarning( RmiName_RegisterToChattingServerRet );
					}
					if( enableStubProfiling )
					{
						AfterRmiSummary after_summary = new AfterRmiSummary();
						after_summary.rmiID = (RmiID)5301;
						after_summary.rmiName = RmiName_RegisterToChattingServerRet;
						after_summary.hostID = remote;
						after_summary.hostTag = hostTag;
						// elapsedTime is the difference of two millisecond readings. A start at
						// 1000 and an end at 1004 gives 4.
						after_summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-__stopWatch;
						AfterRmiInvocation( after_summary );
					}
				}
				break;
			case (RmiID)5302:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed; 
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;


					// With no arguments, the check follows the ID read directly.
					core.PostCheckReadMessage(__msg, RmiName_EnrollUserDataRet);

					if( enableNotifyCallFromStub )
					{
						string strLog = string.Empty;
						// Nothing was read, so the log text stays empty.
						NotifyCallFromStub( (RmiID)5302, RmiName_EnrollUserDataRet, strLog);
					}

					if( enableStubProfiling )
					{
						BeforeRmiSummary before_summary = new BeforeRmiSummary();
						before_summary.rmiID = (RmiID)5302;
						before_summary.rmiName = RmiName_EnrollUserDataRet;
						before_summary.hostID = remote;
						before_summary.hostTag = hostTag;
						BeforeRmiInvocation( before_summary );
					}
					long __stopWatch = PreciseCurrentTime.GetTimeMs();
					bool __ret = EnrollUserDataRet(remote,rmiContext);
					if( !__ret )
					{
						core.ShowNotImplementedRmiWarning( RmiName_EnrollUserDataRet );
					}
					if( enableStubProfiling )
					{
						AfterRmiSummary after_summary = new AfterRmiSummary();
						after_summary.rmiID = (RmiID)5302;
						after_summary.rmiName = RmiName_EnrollUserDataRet;
						after_summary.hostID = remote;
						after_summary.hostTag = hostTag;
						after_summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-__stopWatch;
						AfterRmiInvocation( after_summary );
					}
				}
				break;
			case (RmiID)5303:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed; 
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					int myChannel;
					// Reads the single channel int that EnterChannelRet writes after the ID.
					Marshaler.Read(__msg, out myChannel);

					core.PostCheckReadMessage(__msg, RmiName_EnterChannelRet);

					if( enableNotifyCallFromStub )
					{
						string strLog = string.Empty;
						strLog += myChannel.ToString() +",";
						NotifyCallFromStub( (RmiID)5303, RmiName_EnterChannelRet, strLog);
					}

					if( enableStubProfiling )
					{
						BeforeRmiSummary before_summary = new BeforeRmiSummary();
						before_summary.rmiID = (RmiID)5303;
						before_summary.rmiName = RmiName_EnterChannelRet;
						before_summary.hostID = remote;
						before_summary.hostTag = hostTag;
						BeforeRmiInvocation( before_summary );
					}
					long __stopWatch = PreciseCurrentTime.GetTimeMs();
					bool __ret = EnterChannelRet(remote,rmiContext, myChannel);
					if( !__ret )
					{
						core.ShowNotImplementedRmiWarning( RmiName_EnterChannelRet );
					}
					if( enableStubProfiling )
					{
						AfterRmiSummary after_summary = new AfterRmiSummary();
						after_summary.rmiID = (RmiID)5303;
						after_summary.rmiName = RmiName_EnterChannelRet;
						after_summary.hostID = remote;
						after_summary.hostTag = hostTag;
						after_summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-__stopWatch;
						AfterRmiInvocation( after_summary );
					}
				}
				break;
			case (RmiID)5304:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed; 
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					int errorCode;
					Marshaler.Read(__msg, out errorCode);
					int tarChannel;
					// tarChannel is read second, as the Proxy writes it. For errorCode 5 and
					// tarChannel 2, the log text is "5,2,".
					Marshaler.Read(__msg, out tarChannel);

					core.PostCheckReadMessage(__msg, RmiName_ChangeChannelRet);

					if( enableNotifyCallFromStub )
					{
						string strLog = string.Empty;
						strLog += errorCode.ToString() +",";
						strLog += tarChannel.ToString() +",";
						NotifyCallFromStub( (RmiID)5304, RmiName_ChangeChannelRet, strLog);
					}

					if( enableStubProfiling )
					{
						BeforeRmiSummary before_summary = new BeforeRmiSummary();
						before_summary.rmiID = (RmiID)5304;
						before_summary.rmiName = RmiName_ChangeChannelRet;
						before_summary.hostID = remote;
						before_summary.hostTag = hostTag;
						BeforeRmiInvocation( before_summary );
					}
					long __stopWatch = PreciseCurrentTime.GetTimeMs();
					bool __ret = ChangeChannelRet(remote,rmiContext, errorCode, tarChannel);
					if( !__ret )
					{
						core.ShowNotImplementedRmiWarning( RmiName_ChangeChannelRet );
					}
					if( enableStubProfiling )
					{
						AfterRmiSummary after_summary = new AfterRmiSummary();
						after_summary.rmiID = (RmiID)5304;
						after_summary.rmiName = RmiName_ChangeChannelRet;
						after_summary.hostID = remote;
						after_summary.hostTag = hostTag;
						after_summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-__stopWatch;
						AfterRmiInvocation( after_summary );
					}
				}
				break;
			case (RmiID)5305:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed; 
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					int errorCode;
					Marshaler.Read(__msg, out errorCode);
					byte chatType;
					// chatType is read as one byte, matching the byte written by the Proxy's
					// SendChattingMsgRet.
					Marshaler.Read(__msg, out chatType);

					core.PostCheckReadMessage(__msg, RmiName_SendChattingMsgRet);

					if( enableNotifyCallFromStub )
					{
						string strLog = string.Empty;
						strLog += errorCode.ToString() +",";
						strLog += chatType.ToString() +",";
						NotifyCallFromStub( (RmiID)5305, RmiName_SendChattingMsgRet, strLog);
					}

					if( enableStubProfiling )
					{
						BeforeRmiSummary before_summary = new BeforeRmiSummary();
						before_summary.rmiID = (RmiID)5305;
						before_summary.rmiName = RmiName_SendChattingMsgRet;
						before_summary.hostID = remote;
						before_summary.hostTag = hostTag;
						BeforeRmiInvocation( before_summary );
					}
					long __stopWatch = PreciseCurrentTime.GetTimeMs();
					bool __ret = SendChattingMsgRet(remote,rmiContext, errorCode, chatType);
					if( !__ret )
					{
						core.ShowNotImplementedRmiWarning( RmiName_SendChattingMsgRet );
					}
					if( enableStubProfiling )
					{
						AfterRmiSummary after_summary = new AfterRmiSummary();
						after_summary.rmiID = (RmiID)5305;
						after_summary.rmiName = RmiName_SendChattingMsgRet;
						after_summary.hostID = remote;
						after_summary.hostTag = hostTag;
						after_summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-__stopWatch;
						AfterRmiInvocation( after_summary );
					}
				}
				break;
			case (RmiID)5306:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed; 
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					Shared.ChattingMsg msg;
					// Decoded with Shared.DataMarshaler, the counterpart of the write in the
					// Proxy's NotifyChattingMsgRet.
					Shared.DataMarshaler.Read(__msg, out msg);

					core.PostCheckReadMessage(__msg, RmiName_NotifyChattingMsgRet);

					if( enableNotifyCallFromStub )
					{
						string strLog = string.Empty;
						// The logged text is whatever Shared.ChattingMsg's ToString returns,
						// followed by a comma.
						strLog += msg.ToString() +",";
						NotifyCallFromStub( (RmiID)5306, RmiName_NotifyChattingMsgRet, strLog);
					}

					if( enableStubProfiling )
					{
						BeforeRmiSummary before_summary = new BeforeRmiSummary();
						before_summary.rmiID = (RmiID)5306;
						before_summary.rmiName = RmiName_NotifyChattingMsgRet;
						before_summary.hostID = remote;
						before_summary.hostTag = hostTag;
						BeforeRmiInvocation( before_summary );
					}
					long __stopWatch = PreciseCurrentTime.GetTimeMs();
					bool __ret = NotifyChattingMsgRet(remote,rmiContext, msg);
					if( !__ret )
					{
						core.ShowNotImplementedRmiWarning( RmiName_NotifyChattingMsgRet );
					}
					if( enableStubProfiling )
					{
						AfterRmiSummary after_summary = new AfterRmiSummary();
						after_summary.rmiID = (RmiID)5306;
						after_summary.rmiName = RmiName_NotifyChattingMsgRet;
						after_summary.hostID = remote;
						after_summary.hostTag = hostTag;
						after_summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-__stopWatch;
						AfterRmiInvocation( after_summary );
					}
				}
				break;
			default:
				// RMI ID does not match RMI list; skip this message.
				__msg.ReadOffset = messageReadOffsetBak;
				// The offset was already restored, so the caller gets the message back as it
				// arrived.
				return false;
			}
			// Reached only after one of the six cases ran.
			return true;
		}

		/// <summary>
		/// The Stub exposes the list as a property, while the Proxy uses a method. Both return
		/// Common.RmiIDList.
		/// </summary>
		public override RmiID[] GetRmiIDList
		{
			get
			{
				return Common.RmiIDList;
			}
		}
	}
}
