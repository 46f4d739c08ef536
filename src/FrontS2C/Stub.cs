/*
 * Receives the front server's replies to the client: login result, server list, end-of-data
 * marker and account block notice. Each message is read in the order FrontS2C.Proxy writes it and
 * handed to the handler field of the same name.
 */
using System;
using Nettention.Proud;

namespace FrontS2C
{
	/// <summary>
	/// Dispatches only the four IDs in Common.RmiIDList. GetRmiIDList returns that same array, so
	/// the list and the switch cases need to change together.
	/// </summary>
	public class Stub : Nettention.Proud.RmiStub
	{
		/// <summary>
		/// The handler signatures mirror the single-host Proxy methods.
		/// </summary>
		public delegate bool UserLoginRetDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 errorCode,System.Int32 accountUID,System.Byte myServerNo,System.String userSerial);
		/// <summary>
		/// serverList arrives already decoded as a list of Shared.ServerInfo, so a handler never
		/// sees the raw bytes.
		/// </summary>
		public delegate bool ServerListRetDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<Shared.ServerInfo> serverList);
		public delegate bool EndDataRetDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext);
		/// <summary>
		/// TicksStart and TicksEnd reach the handler as raw Int64 values, and nothing in this stub
		/// turns them into times.
		/// </summary>
		public delegate bool UserBlockNotifyDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 blockType,System.Int64 TicksStart,System.Int64 TicksEnd);
		/// <summary>
		/// Defaults to an empty lambda rather than null. With profiling switched on, the call
		/// therefore works even when no hook has been set.
		/// </summary>
		public Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = new Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate((Nettention.Proud.BeforeRmiSummary summary)=>{});
		public Nettention.Proud.RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = new Nettention.Proud.RmiStub.AfterRmiInvocationDelegate((Nettention.Proud.AfterRmiSummary summary)=>{});
		/// <summary>
		/// These names label the warnings, the call log and the profiling summaries. Dispatch
		/// itself goes by numeric ID and never by name.
		/// </summary>
		private const string RmiName_UserLoginRet = "UserLoginRet";
		private const string RmiName_ServerListRet = "ServerListRet";
		private const string RmiName_EndDataRet = "EndDataRet";
		private const string RmiName_UserBlockNotify = "UserBlockNotify";
		/// <summary>
		/// The default handlers return false, which makes ProcessReceivedMessage call
		/// ShowNotImplementedRmiWarning.
		/// </summary>
		public UserLoginRetDelegate UserLoginRet = new UserLoginRetDelegate((Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 errorCode,System.Int32 accountUID,System.Byte myServerNo,System.String userSerial) => {return false;} );
		public ServerListRetDelegate ServerListRet = new ServerListRetDelegate((Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<Shared.ServerInfo> serverList) => {return false;} );
		public EndDataRetDelegate EndDataRet = new EndDataRetDelegate((Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext) => {return false;} );
		public UserBlockNotifyDelegate UserBlockNotify = new UserBlockNotifyDelegate((Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 blockType,System.Int64 TicksStart,System.Int64 TicksEnd) => {return false;} );
		/// <summary>
		/// Reads the RMI ID, then the fields of that message in the order the proxy wrote them, and
		/// hands them to the handler field of the same name. Returns false, with the read position
		/// put back, for an ID that is not in this stub's list.
		/// </summary>
		public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa, object hostTag)
		{
			// A sender of HostID_None only draws ShowUnknownHostIDWarning; the message is still
			// decoded and dispatched like any other.
			Nettention.Proud.HostID remote = pa.RemoteHostID;
			if (remote == Nettention.Proud.HostID.HostID_None)
				ShowUnknownHostIDWarning(remote);

			Nettention.Proud.Message packet = pa.ReadOnlyMessage;
			// Saved so that every rejecting exit can put the read position back, leaving the
			// message just as it arrived, ID included.
			int messageOriginalOffset = packet.ReadOffset;

			Nettention.Proud.RmiID rmiID = 0;
			// A message too short to hold even an ID is handed back unread, and false is returned
			// before any context is built.
			if (!packet.Read(out rmiID))
			{
				packet.ReadOffset = messageOriginalOffset;
				return false;
			}
			// One context per message carries the sender, the relay flag, the caller's hostTag and
			// the encryption and compression modes to whichever handler runs.
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;

			// The RmiID is switched on as a ushort, which is why each case label casts its Common
			// constant the same way.
			switch ((ushort)rmiID)
			{
			// Fields in order are Int32 errorCode, Int32 accountUID, Byte myServerNo and String
			// userSerial. If FrontS2C.Proxy writes them in any other order, every field after the
			// first difference lands in the wrong variable.
			case (ushort)Common.UserLoginRet:
				{
					System.Int32 errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					System.Int32 accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);
					System.Byte myServerNo;
					Nettention.Proud.Marshaler.Read(packet, out myServerNo);
					System.String userSerial;
					Nettention.Proud.Marshaler.Read(packet, out userSerial);

					// Called after the last field is read and before logging or the handler, so
					// the check sees exactly what this case consumed.
					core.PostCheckReadMessage(packet, RmiName_UserLoginRet);
					if (enableNotifyCallFromStub)
					{
						// With errorCode 0, accountUID 42, myServerNo 3 and userSerial "s1", the
						// logged text is "0,42,3,s1,". Every value is followed by a comma,
						// including the last.
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += accountUID + ",";
						strLog += myServerNo + ",";
						strLog += userSerial + ",";
						NotifyCallFromStub(Common.UserLoginRet, RmiName_UserLoginRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UserLoginRet;
						summary.rmiName = RmiName_UserLoginRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					// Taken even when profiling is off. The elapsed time computed later covers the
					// handler call and any not-implemented warning.
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = UserLoginRet(remote, rmiContext, errorCode, accountUID, myServerNo, userSerial);
					// A false return only raises the warning. The case still returns true, so the
					// message counts as consumed.
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UserLoginRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UserLoginRet;
						summary.rmiName = RmiName_UserLoginRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				// True tells the caller this stub consumed the message, whatever the handler
				// returned.
				return true;
			case (ushort)Common.ServerListRet:
				{
					System.Collections.Generic.List<Shared.ServerInfo> serverList;
					// The whole list is read through Shared.DataMarshaler, which decides how the
					// count and the elements are laid out.
					Shared.DataMarshaler.Read(packet, out serverList);

					core.PostCheckReadMessage(packet, RmiName_ServerListRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// serverList is appended by its ToString. For a List<T> that is the type
						// name, so the servers themselves never appear in the log.
						strLog += serverList + ",";
						NotifyCallFromStub(Common.ServerListRet, RmiName_ServerListRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ServerListRet;
						summary.rmiName = RmiName_ServerListRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = ServerListRet(remote, rmiContext, serverList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ServerListRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ServerListRet;
						summary.rmiName = RmiName_ServerListRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// EndDataRet has no fields. The read check comes straight after the ID, and its log
			// text stays empty.
			case (ushort)Common.EndDataRet:
				{

					core.PostCheckReadMessage(packet, RmiName_EndDataRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.EndDataRet, RmiName_EndDataRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.EndDataRet;
						summary.rmiName = RmiName_EndDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = EndDataRet(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_EndDataRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.EndDataRet;
						summary.rmiName = RmiName_EndDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// blockType, TicksStart and TicksEnd are passed on as read. The stub neither converts
			// them nor checks that TicksEnd comes after TicksStart.
			case (ushort)Common.UserBlockNotify:
				{
					System.Int32 blockType;
					Nettention.Proud.Marshaler.Read(packet, out blockType);
					System.Int64 TicksStart;
					Nettention.Proud.Marshaler.Read(packet, out TicksStart);
					System.Int64 TicksEnd;
					Nettention.Proud.Marshaler.Read(packet, out TicksEnd);

					core.PostCheckReadMessage(packet, RmiName_UserBlockNotify);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += blockType + ",";
						strLog += TicksStart + ",";
						strLog += TicksEnd + ",";
						NotifyCallFromStub(Common.UserBlockNotify, RmiName_UserBlockNotify, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UserBlockNotify;
						summary.rmiName = RmiName_UserBlockNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					bool __ret = UserBlockNotify(remote, rmiContext, blockType, TicksStart, TicksEnd);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UserBlockNotify);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UserBlockNotify;
						summary.rmiName = RmiName_UserBlockNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			default:
				break;
			}
			// Reached only by the default branch. Restoring the offset undoes the ID read before
			// false is returned.
			packet.ReadOffset = messageOriginalOffset;
			return false;
		}

		/// <summary>
		/// Hands out the same array that lists the four dispatched IDs.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }
	}
}
