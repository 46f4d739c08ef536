/*
 * Defines the three client-to-front-server remote calls (channel server registration, server list
 * request and user login) as shared message IDs, a sender and a receiver. Proxy builds a Message
 * that starts with the call's RmiID, follows it with the arguments in a fixed order, and hands it
 * to RmiSend for one host or several. Stub reads the RmiID from a received message, reads the same
 * arguments back in the same order, and forwards them to the delegate field of that name. Optional
 * notify and profiling hooks wrap each dispatch. Both classes depend on Common, so the IDs and the
 * argument order must agree on sender and receiver.
 */
using System;
using System.Linq;
using Nettention.Proud;

namespace FrontC2S
{
	/// <summary>
	/// Holds the RmiID values that tag each message. The Stub switch matches on these constants, so
	/// a sender and a receiver must use the same numbers.
	/// </summary>
	public class Common
	{
		public const Nettention.Proud.RmiID RegisterChannelServerInfoReq = (RmiID)1112;
		public const Nettention.Proud.RmiID ServerListReq = (RmiID)1113;
		public const Nettention.Proud.RmiID UserLoginReq = (RmiID)1114;

		/// <summary>
		/// Lists every ID of this set, and both Proxy and Stub return this array when asked for
		/// their IDs. A new call needs its ID added here as well as to the switch.
		/// </summary>
		public static Nettention.Proud.RmiID[] RmiIDList = {
		 RegisterChannelServerInfoReq,
	 ServerListReq,
	 UserLoginReq,
		};
	};

	/// <summary>
	/// Each request has two overloads. One takes a single host and wraps it in a one-element array;
	/// the other takes many hosts. Both build the same message and return RmiSend's result.
	/// </summary>
	public class Proxy : Nettention.Proud.RmiProxy 
	{
		 // string name for RegisterChannelServerInfoReq.
		private const string RmiName_RegisterChannelServerInfoReq = "RegisterChannelServerInfoReq";
		 // string name for ServerListReq.
		private const string RmiName_ServerListReq = "ServerListReq";
		 // string name for UserLoginReq.
		private const string RmiName_UserLoginReq = "UserLoginReq";
		private const string RmiName_First = "RegisterChannelServerInfoReq";
		/// <summary>
		/// Writes serverNo, loginServerIP, port, curConnections and maxLimiteConnections after the
		/// ID, in that order. Stub reads them in the same order, so changing the order or a type
		/// here without the same change there misreads every later field.
		/// </summary>
		public bool RegisterChannelServerInfoReq(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 serverNo, System.String loginServerIP, System.UInt16 port, System.Int32 curConnections, System.Int32 maxLimiteConnections)
		{
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// Copies the core's packet mode onto the message before anything is written to it.
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.RegisterChannelServerInfoReq;
			// The ID goes first because the receiving Stub reads it before any argument to pick
			// the handler.
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, serverNo);
			Nettention.Proud.Marshaler.Write(__msg, loginServerIP);
			Nettention.Proud.Marshaler.Write(__msg, port);
			Nettention.Proud.Marshaler.Write(__msg, curConnections);
			Nettention.Proud.Marshaler.Write(__msg, maxLimiteConnections);
			return RmiSend(new Nettention.Proud.HostID[1] { remote }, rmiContext, __msg, RmiName_RegisterChannelServerInfoReq, Common.RegisterChannelServerInfoReq);
		}
		/// <summary>
		/// Writes the same message layout as the single-host overload; only the target list
		/// differs.
		/// </summary>
		public bool RegisterChannelServerInfoReq(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Int32 serverNo, System.String loginServerIP, System.UInt16 port, System.Int32 curConnections, System.Int32 maxLimiteConnections)
		{
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.RegisterChannelServerInfoReq;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, serverNo);
			Nettention.Proud.Marshaler.Write(__msg, loginServerIP);
			Nettention.Proud.Marshaler.Write(__msg, port);
			Nettention.Proud.Marshaler.Write(__msg, curConnections);
			Nettention.Proud.Marshaler.Write(__msg, maxLimiteConnections);
			return RmiSend(remotes, rmiContext, __msg, RmiName_RegisterChannelServerInfoReq, Common.RegisterChannelServerInfoReq);
		}
		/// <summary>
		/// Takes no arguments, so the message holds only the ID.
		/// </summary>
		public bool ServerListReq(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.ServerListReq;
			__msg.Write(__rmiID);
			return RmiSend(new Nettention.Proud.HostID[1] { remote }, rmiContext, __msg, RmiName_ServerListReq, Common.ServerListReq);
		}
		public bool ServerListReq(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.ServerListReq;
			__msg.Write(__rmiID);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ServerListReq, Common.ServerListReq);
		}
		/// <summary>
		/// After the ID the login request holds snsId, loginType, osType and deviceID, in that
		/// order. Stub reads them back in the same order and with the same types.
		/// </summary>
		public bool UserLoginReq(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String snsId, System.Byte loginType, System.Byte osType, System.String deviceID)
		{
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.UserLoginReq;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, snsId);
			Nettention.Proud.Marshaler.Write(__msg, loginType);
			Nettention.Proud.Marshaler.Write(__msg, osType);
			Nettention.Proud.Marshaler.Write(__msg, deviceID);
			return RmiSend(new Nettention.Proud.HostID[1] { remote }, rmiContext, __msg, RmiName_UserLoginReq, Common.UserLoginReq);
		}
		public bool UserLoginReq(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.String snsId, System.Byte loginType, System.Byte osType, System.String deviceID)
		{
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.UserLoginReq;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, snsId);
			Nettention.Proud.Marshaler.Write(__msg, loginType);
			Nettention.Proud.Marshaler.Write(__msg, osType);
			Nettention.Proud.Marshaler.Write(__msg, deviceID);
			return RmiSend(remotes, rmiContext, __msg, RmiName_UserLoginReq, Common.UserLoginReq);
		}
		 // Get RMI ID list
		public override Nettention.Proud.RmiID[] GetRmiIDList()
		{
			// Returns the shared array, so the proxy reports the same IDs as the Stub below.
			return Common.RmiIDList;
		}
	}; // class Proxy

	/** Remote function call stub.*/
	public class Stub : Nettention.Proud.RmiStub
	{
		/// <summary>
		/// The handler signatures mirror the single-host Proxy methods. The handler receives the
		/// sender's HostID and a context built from the received message in place of a target.
		/// </summary>
		public delegate bool RegisterChannelServerInfoReqDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 serverNo,System.String loginServerIP,System.UInt16 port,System.Int32 curConnections,System.Int32 maxLimiteConnections);
		public delegate bool ServerListReqDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext);
		public delegate bool UserLoginReqDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.String snsId,System.Byte loginType,System.Byte osType,System.String deviceID);
		/// <summary>
		/// Both profiling hooks start as empty lambdas, so they can be invoked without a null
		/// check. They run only when enableStubProfiling is set.
		/// </summary>
		public Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = new Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate((Nettention.Proud.BeforeRmiSummary summary)=>{});
		public Nettention.Proud.RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = new Nettention.Proud.RmiStub.AfterRmiInvocationDelegate((Nettention.Proud.AfterRmiSummary summary)=>{});
		private const string RmiName_RegisterChannelServerInfoReq = "RegisterChannelServerInfoReq";
		private const string RmiName_ServerListReq = "ServerListReq";
		private const string RmiName_UserLoginReq = "UserLoginReq";
		private const string RmiName_First = "RegisterChannelServerInfoReq";
		/// <summary>
		/// The default handlers return false, which makes ProcessReceivedMessage call
		/// ShowNotImplementedRmiWarning. Assign a handler that returns true for each call this side
		/// handles.
		/// </summary>
		public RegisterChannelServerInfoReqDelegate RegisterChannelServerInfoReq = new RegisterChannelServerInfoReqDelegate((Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 serverNo,System.String loginServerIP,System.UInt16 port,System.Int32 curConnections,System.Int32 maxLimiteConnections) => {return false;} );
		public ServerListReqDelegate ServerListReq = new ServerListReqDelegate((Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext) => {return false;} );
		public UserLoginReqDelegate UserLoginReq = new UserLoginReqDelegate((Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.String snsId,System.Byte loginType,System.Byte osType,System.String deviceID) => {return false;} );

		 /// <summary>
		 /// Returns false and restores the read offset when the ID cannot be read or is not one of
		 /// the three, leaving the message as it was. Returns true once a known call is dispatched,
		 /// even when its handler returned false.
		 /// </summary>
		 public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa,object hostTag)
		{
			Nettention.Proud.HostID remoteHostID = pa.RemoteHostID;
			// A message whose sender is HostID_None only triggers a warning; processing still
			// continues.
			if(remoteHostID == HostID.HostID_None)
				ShowUnknownHostIDWarning(remoteHostID);
			Nettention.Proud.Message __msg = pa.ReadOnlyMessage;
			// Saved so that a message this stub does not handle can be rewound to where reading
			// began.
			int __msgOriginalOffset = __msg.ReadOffset;
			Nettention.Proud.RmiID __rmiID = new Nettention.Proud.RmiID();
			if(!__msg.Read(out __rmiID))
			{
				__msg.ReadOffset = __msgOriginalOffset;
				return false;
			}
			switch(__rmiID)
			{
			case Common.RegisterChannelServerInfoReq:
				{
					// Builds the context handed to the handler from the received message's sender,
					// relay flag, host tag, encryption mode and compression mode.
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;
						System.Int32 serverNo;
					// Reads the arguments in exactly the order the Proxy wrote them.
					Nettention.Proud.Marshaler.Read(__msg, out serverNo);
						System.String loginServerIP;
					Nettention.Proud.Marshaler.Read(__msg, out loginServerIP);
						System.UInt16 port;
					Nettention.Proud.Marshaler.Read(__msg, out port);
						System.Int32 curConnections;
					Nettention.Proud.Marshaler.Read(__msg, out curConnections);
						System.Int32 maxLimiteConnections;
					Nettention.Proud.Marshaler.Read(__msg, out maxLimiteConnections);
					// Runs after all arguments are read and is given the call's name, so the core
					// checks the message only once reading is finished.
					core.PostCheckReadMessage(__msg, RmiName_RegisterChannelServerInfoReq);
					if(enableNotifyCallFromStub)
					{
						// Appends a comma after every argument. For example, serverNo 3, port
						// 7000, curConnections 50 and maxLimiteConnections 100 give "3,", then
						// loginServerIP and ",", then "7000,50,100,".
						string __stringToNotifyCallFromStub = string.Empty;
						__stringToNotifyCallFromStub += serverNo+",";
						__stringToNotifyCallFromStub += loginServerIP+",";
						__stringToNotifyCallFromStub += port+",";
						__stringToNotifyCallFromStub += curConnections+",";
						__stringToNotifyCallFromStub += maxLimiteConnections+",";
						NotifyCallFromStub(Common.RegisterChannelServerInfoReq, RmiName_RegisterChannelServerInfoReq, __stringToNotifyCallFromStub);
					}

					if(enableStubProfiling)
					{
						BeforeRmiSummary __temp = new BeforeRmiSummary()
						{
							rmiID = Common.RegisterChannelServerInfoReq,
							rmiName = RmiName_RegisterChannelServerInfoReq,
							hostID = remoteHostID,
							hostTag = hostTag,
						};
						BeforeRmiInvocation(__temp);
					}
					// Takes the start time even when profiling is off. The after-summary's
					// elapsedTime is the difference between two GetTimeMs readings.
					long __timeBegin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool __fncRet = RegisterChannelServerInfoReq( remoteHostID, __rmiContext , serverNo, loginServerIP, port, curConnections, maxLimiteConnections);
					// A false result from the handler means no real handler was assigned for this
					// call.
					if(!__fncRet)
					{
						// placed here for performance reason, to avoid string object from being created everytime.
						core.ShowNotImplementedRmiWarning(RmiName_RegisterChannelServerInfoReq);
					}
					if(enableStubProfiling)
					{
						AfterRmiSummary __temp = new AfterRmiSummary()
						{
							rmiID = Common.RegisterChannelServerInfoReq,
							rmiName = RmiName_RegisterChannelServerInfoReq,
							hostID = remoteHostID,
							hostTag = hostTag,
							elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs()-__timeBegin,
						};
						AfterRmiInvocation(__temp);
					}
				}
				break;
			// This call has no arguments, so PostCheckReadMessage runs right after the context is
			// built and the notify string stays empty.
			case Common.ServerListReq:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;
					core.PostCheckReadMessage(__msg, RmiName_ServerListReq);
					if(enableNotifyCallFromStub)
					{
						string __stringToNotifyCallFromStub = string.Empty;
						NotifyCallFromStub(Common.ServerListReq, RmiName_ServerListReq, __stringToNotifyCallFromStub);
					}

					if(enableStubProfiling)
					{
						BeforeRmiSummary __temp = new BeforeRmiSummary()
						{
							rmiID = Common.ServerListReq,
							rmiName = RmiName_ServerListReq,
							hostID = remoteHostID,
							hostTag = hostTag,
						};
						BeforeRmiInvocation(__temp);
					}
					long __timeBegin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool __fncRet = ServerListReq( remoteHostID, __rmiContext  );
					if(!__fncRet)
					{
						// placed here for performance reason, to avoid string object from being created everytime.
						core.ShowNotImplementedRmiWarning(RmiName_ServerListReq);
					}
					if(enableStubProfiling)
					{
						AfterRmiSummary __temp = new AfterRmiSummary()
						{
							rmiID = Common.ServerListReq,
							rmiName = RmiName_ServerListReq,
							hostID = remoteHostID,
							hostTag = hostTag,
							elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs()-__timeBegin,
						};
						AfterRmiInvocation(__temp);
					}
				}
				break;
			// Reads the four login fields in Proxy order. When notify is enabled, snsId and
			// deviceID go into the notify string as they were received.
			case Common.UserLoginReq:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;
						System.String snsId;
					Nettention.Proud.Marshaler.Read(__msg, out snsId);
						System.Byte loginType;
					Nettention.Proud.Marshaler.Read(__msg, out loginType);
						System.Byte osType;
					Nettention.Proud.Marshaler.Read(__msg, out osType);
						System.String deviceID;
					Nettention.Proud.Marshaler.Read(__msg, out deviceID);
					core.PostCheckReadMessage(__msg, RmiName_UserLoginReq);
					if(enableNotifyCallFromStub)
					{
						string __stringToNotifyCallFromStub = string.Empty;
						__stringToNotifyCallFromStub += snsId+",";
						__stringToNotifyCallFromStub += loginType+",";
						__stringToNotifyCallFromStub += osType+",";
						__stringToNotifyCallFromStub += deviceID+",";
						NotifyCallFromStub(Common.UserLoginReq, RmiName_UserLoginReq, __stringToNotifyCallFromStub);
					}

					if(enableStubProfiling)
					{
						BeforeRmiSummary __temp = new BeforeRmiSummary()
						{
							rmiID = Common.UserLoginReq,
							rmiName = RmiName_UserLoginReq,
							hostID = remoteHostID,
							hostTag = hostTag,
						};
						BeforeRmiInvocation(__temp);
					}
					long __timeBegin = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool __fncRet = UserLoginReq( remoteHostID, __rmiContext , snsId, loginType, osType, deviceID);
					if(!__fncRet)
					{
						// placed here for performance reason, to avoid string object from being created everytime.
						core.ShowNotImplementedRmiWarning(RmiName_UserLoginReq);
					}
					if(enableStubProfiling)
					{
						AfterRmiSummary __temp = new AfterRmiSummary()
						{
							rmiID = Common.UserLoginReq,
							rmiName = RmiName_UserLoginReq,
							hostID = remoteHostID,
							hostTag = hostTag,
							elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs()-__timeBegin,
						};
						AfterRmiInvocation(__temp);
					}
				}
				break;
			// An unknown ID leaves the message unread at its original offset, so the caller can
			// pass it to another stub.
			default:
				__msg.ReadOffset = __msgOriginalOffset;
				return false;
			}
			return true;
		}
		 // Get RMI ID list
		public override Nettention.Proud.RmiID[] GetRmiIDList
		{
			get
			{
				// Returns the same array the Proxy returns, so both classes agree on the IDs.
				return Common.RmiIDList;
			}
		}
	}; // class Stub
} // namespace
