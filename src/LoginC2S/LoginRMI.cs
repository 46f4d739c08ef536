/*
 * Encodes and decodes the five login-service remote calls: server registration, user-count
 * updates, the other-device login check, the game-server address lookup and the end-of-PvP-ranking
 * notice. Common holds the message numbers that both ends share. Proxy builds each outgoing
 * Message: it writes the message number first, then the arguments in a fixed order, and hands the
 * result to RmiSend. Stub reverses this in ProcessReceivedMessage. It reads the number, switches
 * on it, reads the fields in the same order, and calls the handler delegate that the application
 * assigned.
 */
using System;
using Nettention.Proud;

namespace LoginC2S
{
    // Common
    public class Common
    {
        /// <summary>
        /// Proxy writes these numbers into every message, and Stub switches on them. Sender and
        /// receiver must agree on each value, or calls land on the wrong handler or are rejected as
        /// unknown. The five values run consecutively from 1672 to 1676.
        /// </summary>
        public const Nettention.Proud.RmiID RegisterServerReq = (Nettention.Proud.RmiID)(1672);
        public const Nettention.Proud.RmiID NotifyUpdateUserCountRet = (Nettention.Proud.RmiID)(1673);
        public const Nettention.Proud.RmiID CheckOtherDeviceLoginReq = (Nettention.Proud.RmiID)(1674);
        public const Nettention.Proud.RmiID GetGameServerIPReq = (Nettention.Proud.RmiID)(1675);
        public const Nettention.Proud.RmiID NotifyEndCalPvPRanking = (Nettention.Proud.RmiID)(1676);

        /// <summary>
        /// Proxy.GetRmiIDList and Stub.GetRmiIDList both return this one shared array. It is
        /// public, static and not readonly, so any code can replace or edit it for both classes.
        /// </summary>
        public static Nettention.Proud.RmiID[] RmiIDList = new Nettention.Proud.RmiID[] {
			RegisterServerReq,
			NotifyUpdateUserCountRet,
			CheckOtherDeviceLoginReq,
			GetGameServerIPReq,
			NotifyEndCalPvPRanking,
		};
    }

    // Proxy
    public class Proxy : RmiProxy
    {
        #region method id list
        /// <summary>
        /// These names travel with each send and are passed to the stub's warnings, profiling
        /// summaries and call notifications. They must stay in step with the method names.
        /// </summary>
        private const string RmiName_RegisterServerReq = "RegisterServerReq";
        private const string RmiName_NotifyUpdateUserCountRet = "NotifyUpdateUserCountRet";
        private const string RmiName_CheckOtherDeviceLoginReq = "CheckOtherDeviceLoginReq";
        private const string RmiName_GetGameServerIPReq = "GetGameServerIPReq";
        private const string RmiName_NotifyEndCalPvPRanking = "NotifyEndCalPvPRanking";
        private const string RmiName_First = "RegisterServerReq";
        #endregion

        #region invoke methods
        /// <summary>
        /// Sends RegisterServerReq to one host. It writes the message number and then three fields
        /// in the order IP string, Int32 server type and channel string. The Stub case for this
        /// message reads them back in that same order.
        /// </summary>
        public Boolean RegisterServerReq(HostID remote, RmiContext rmiContext , String registerServerIP , Int32 serverType , String ownRedisChannel )
        {
            // Each call builds a new Message, so no buffer is shared between sends.
            Message msg= new Message();
            // Copies the core's simple-packet setting onto this message before anything is written
            // to it.
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiId = Common.RegisterServerReq;
            // The message number must come first, because the receiving stub reads it before
            // anything else to pick the decoding branch.
            msg.Write(rmiId);
            // Reordering or retyping these writes without the matching Stub reads misaligns every
            // later field on the receiving side.
            Marshaler.Write(msg, registerServerIP);
            Marshaler.Write(msg, serverType);
            Marshaler.Write(msg, ownRedisChannel);
            // Wraps the single host in a one-element array so the one- and many-host overloads
            // share the same RmiSend path. The Boolean result is whatever RmiSend returns.
            return RmiSend(new HostID[1]{remote}, rmiContext,msg, RmiName_RegisterServerReq, Common.RegisterServerReq);
        }
        /// <summary>
        /// Builds the same bytes as the single-host overload but sends them to every host in
        /// remotes at once.
        /// </summary>
        public Boolean RegisterServerReq(HostID[] remotes, RmiContext rmiContext , String registerServerIP , Int32 serverType , String ownRedisChannel )
        {
            Message msg= new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiId = Common.RegisterServerReq;
            msg.Write(rmiId);
            Marshaler.Write(msg, registerServerIP);
            Marshaler.Write(msg, serverType);
            Marshaler.Write(msg, ownRedisChannel);
            return RmiSend(remotes, rmiContext, msg, RmiName_RegisterServerReq, Common.RegisterServerReq);
        }
        /// <summary>
        /// The payload is a single UInt16, so the count can only range from 0 to 65535. A larger
        /// value cannot be passed without a cast that wraps it.
        /// </summary>
        public Boolean NotifyUpdateUserCountRet(HostID remote, RmiContext rmiContext , UInt16 curuserCount )
        {
            Message msg= new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiId = Common.NotifyUpdateUserCountRet;
            msg.Write(rmiId);
            Marshaler.Write(msg, curuserCount);
            return RmiSend(new HostID[1]{remote}, rmiContext,msg, RmiName_NotifyUpdateUserCountRet, Common.NotifyUpdateUserCountRet);
        }
        public Boolean NotifyUpdateUserCountRet(HostID[] remotes, RmiContext rmiContext , UInt16 curuserCount )
        {
            Message msg= new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiId = Common.NotifyUpdateUserCountRet;
            msg.Write(rmiId);
            Marshaler.Write(msg, curuserCount);
            return RmiSend(remotes, rmiContext, msg, RmiName_NotifyUpdateUserCountRet, Common.NotifyUpdateUserCountRet);
        }
        /// <summary>
        /// The payload is only the Int32 accountUID.
        /// </summary>
        public Boolean CheckOtherDeviceLoginReq(HostID remote, RmiContext rmiContext , Int32 accountUID )
        {
            Message msg= new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiId = Common.CheckOtherDeviceLoginReq;
            msg.Write(rmiId);
            Marshaler.Write(msg, accountUID);
            return RmiSend(new HostID[1]{remote}, rmiContext,msg, RmiName_CheckOtherDeviceLoginReq, Common.CheckOtherDeviceLoginReq);
        }
        public Boolean CheckOtherDeviceLoginReq(HostID[] remotes, RmiContext rmiContext , Int32 accountUID )
        {
            Message msg= new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiId = Common.CheckOtherDeviceLoginReq;
            msg.Write(rmiId);
            Marshaler.Write(msg, accountUID);
            return RmiSend(remotes, rmiContext, msg, RmiName_CheckOtherDeviceLoginReq, Common.CheckOtherDeviceLoginReq);
        }
        /// <summary>
        /// Has no payload: the message is just its number.
        /// </summary>
        public Boolean GetGameServerIPReq(HostID remote, RmiContext rmiContext )
        {
            Message msg= new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiId = Common.GetGameServerIPReq;
            msg.Write(rmiId);
            return RmiSend(new HostID[1]{remote}, rmiContext,msg, RmiName_GetGameServerIPReq, Common.GetGameServerIPReq);
        }
        public Boolean GetGameServerIPReq(HostID[] remotes, RmiContext rmiContext )
        {
            Message msg= new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiId = Common.GetGameServerIPReq;
            msg.Write(rmiId);
            return RmiSend(remotes, rmiContext, msg, RmiName_GetGameServerIPReq, Common.GetGameServerIPReq);
        }
        /// <summary>
        /// Also has no payload, so the message number alone carries the whole notice.
        /// </summary>
        public Boolean NotifyEndCalPvPRanking(HostID remote, RmiContext rmiContext )
        {
            Message msg= new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiId = Common.NotifyEndCalPvPRanking;
            msg.Write(rmiId);
            return RmiSend(new HostID[1]{remote}, rmiContext,msg, RmiName_NotifyEndCalPvPRanking, Common.NotifyEndCalPvPRanking);
        }
        public Boolean NotifyEndCalPvPRanking(HostID[] remotes, RmiContext rmiContext )
        {
            Message msg= new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiId = Common.NotifyEndCalPvPRanking;
            msg.Write(rmiId);
            return RmiSend(remotes, rmiContext, msg, RmiName_NotifyEndCalPvPRanking, Common.NotifyEndCalPvPRanking);
        }
        #endregion

        #region for rmi id
        /// <summary>
        /// Gives the base RmiProxy the numbers this proxy sends, taken from Common.RmiIDList.
        /// </summary>
        public override RmiID[] GetRmiIDList() { return Common.RmiIDList; }
        #endregion
    }

    // Stub
    public class Stub : RmiStub
    {
        #region method id list
        private const string RmiName_RegisterServerReq = "RegisterServerReq";
        private const string RmiName_NotifyUpdateUserCountRet = "NotifyUpdateUserCountRet";
        private const string RmiName_CheckOtherDeviceLoginReq = "CheckOtherDeviceLoginReq";
        private const string RmiName_GetGameServerIPReq = "GetGameServerIPReq";
        private const string RmiName_NotifyEndCalPvPRanking = "NotifyEndCalPvPRanking";
        private const string RmiName_First = "RegisterServerReq";
        #endregion

        /// <summary>
        /// Both hooks start as empty delegates, so the profiling blocks can call them without a
        /// null check. They run only when enableStubProfiling is set.
        /// </summary>
        public AfterRmiInvocationDelegate AfterRmiInvocation
            = new AfterRmiInvocationDelegate( delegate( AfterRmiSummary summary ) {} );
        public BeforeRmiInvocationDelegate BeforeRmiInvocation
            = new BeforeRmiInvocationDelegate( delegate( BeforeRmiSummary summary ) {} );

        /// <summary>
        /// Each signature lists the decoded fields in the same order the Proxy writes them, after
        /// remote and rmiContext.
        /// </summary>
        public delegate bool RegisterServerReqDelegate( HostID remote, RmiContext rmiContext , String registerServerIP , Int32 serverType , String ownRedisChannel );
		public delegate bool NotifyUpdateUserCountRetDelegate( HostID remote, RmiContext rmiContext , UInt16 curuserCount );
		public delegate bool CheckOtherDeviceLoginReqDelegate( HostID remote, RmiContext rmiContext , Int32 accountUID );
		public delegate bool GetGameServerIPReqDelegate( HostID remote, RmiContext rmiContext );
		public delegate bool NotifyEndCalPvPRankingDelegate( HostID remote, RmiContext rmiContext );

        #region delegetes variable
        /// <summary>
        /// Every default handler returns false, so until the application assigns its own handler,
        /// each received call triggers ShowNotImplementedRmiWarning. A replacement handler should
        /// return true once it has handled the call.
        /// </summary>
        public RegisterServerReqDelegate RegisterServerReq = delegate( HostID remote, RmiContext rmiContext , String registerServerIP , Int32 serverType , String ownRedisChannel ) { return false; };
		public NotifyUpdateUserCountRetDelegate NotifyUpdateUserCountRet = delegate( HostID remote, RmiContext rmiContext , UInt16 curuserCount ) { return false; };
		public CheckOtherDeviceLoginReqDelegate CheckOtherDeviceLoginReq = delegate( HostID remote, RmiContext rmiContext , Int32 accountUID ) { return false; };
		public GetGameServerIPReqDelegate GetGameServerIPReq = delegate( HostID remote, RmiContext rmiContext ) { return false; };
		public NotifyEndCalPvPRankingDelegate NotifyEndCalPvPRanking = delegate( HostID remote, RmiContext rmiContext ) { return false; };

        #endregion

        #region ProcessReceivedMessae override
        /// <summary>
        /// Dispatches one received message. It reads the RmiID and, for a known number, builds an
        /// RmiContext, reads the fields, then runs the optional notification, the before hook, the
        /// handler and the after hook in that order. It returns true for any of the five known
        /// numbers, even when the handler returned false. It returns false, with the read position
        /// restored, when the number is unreadable or unknown.
        /// </summary>
        public override bool ProcessReceivedMessage( ReceivedMessage pa, Object hostTag )
        {
            HostID remote = pa.RemoteHostID;

            // An unknown sender only produces a warning. Decoding and dispatch still continue with
            // HostID_None as the remote.
            if( remote == HostID.HostID_None )
            {
                base.ShowUnknownHostIDWarning( remote );
            }

            Message __msg = pa.ReadOnlyMessage;
            // Saves the read position so the message can be handed back unconsumed if this stub
            // cannot take it.
            int __msgOffsetSave = __msg.ReadOffset;
            RmiID rmiId = RmiID.RmiID_None;
            // If the message is too short to hold an RmiID, the offset is rewound and false is
            // returned before any handler runs.
            if( __msg.Read( out rmiId ) == false )
            {
                __msg.ReadOffset = __msgOffsetSave;
                return false;
            }
            switch( rmiId )
            {
                case Common.RegisterServerReq: {
                    #region ----- RegisterServerReq -----
                    // Collects the transport details of this packet (sender, relay flag, host tag,
                    // encryption and compression modes) for the handler to inspect.
                    RmiContext rmiContext = new RmiContext();
                    rmiContext.sentFrom = pa.RemoteHostID;
                    rmiContext.relayed = pa.IsRelayed;
                    rmiContext.hostTag = hostTag;
                    rmiContext.encryptMode = pa.EncryptMode;
                    rmiContext.compressMode = pa.CompressMode;
                    String registerServerIP;
                    // These reads must keep the Proxy's write order of IP string, Int32 type and
                    // channel string. Their read results are not checked before the handler runs.
                    Marshaler.Read(__msg, out registerServerIP );
                    Int32 serverType;
                    Marshaler.Read(__msg, out serverType );
                    String ownRedisChannel;
                    Marshaler.Read(__msg, out ownRedisChannel );

                    // Runs after every field is read and before the notification or handler,
                    // naming the call it belongs to.
                    core.PostCheckReadMessage( __msg, RmiName_RegisterServerReq );

                    // When notifications are on, the arguments are joined with a trailing comma
                    // each. For example, serverType 3 with strings a and b gives "a,3,b,".
                    if( enableNotifyCallFromStub )
                    {
                        string __text = "";
                        __text += registerServerIP.ToString()+",";
                        __text += serverType.ToString()+",";
                        __text += ownRedisChannel.ToString()+",";
                        NotifyCallFromStub( Common.RegisterServerReq, RmiName_RegisterServerReq, __text );
                    }

                    // The before hook gets the message number, name, remote and host tag, but no
                    // timing.
                    if( enableStubProfiling )
                    {
                        BeforeRmiSummary summary = new BeforeRmiSummary();
                        summary.rmiID = Common.RegisterServerReq;
                        summary.rmiName = RmiName_RegisterServerReq;
                        summary.hostID = remote;
                        summary.hostTag = hostTag;
                        BeforeRmiInvocation(summary);
                    }

                    // The start time is taken even when profiling is off. It is only used to fill
                    // the after summary.
                    long __elapsedTime = PreciseCurrentTime.GetTimeMs();
                    bool __ret = RegisterServerReq( remote, rmiContext , registerServerIP , serverType , ownRedisChannel );
                    // A false return means no application handler took the call, or the handler
                    // declined it. The result is only a warning; the message still counts as
                    // processed.
                    if( __ret == false )
                    {
                        base.core.ShowNotImplementedRmiWarning( RmiName_RegisterServerReq );
                    }

                    if( enableStubProfiling )
                    {
                        AfterRmiSummary summary = new AfterRmiSummary();
                        summary.rmiID = Common.RegisterServerReq;
                        summary.rmiName = RmiName_RegisterServerReq;
                        summary.hostID = remote;
                        summary.hostTag = hostTag;
                        // The handler's run time in milliseconds. A start of 5000 and an end of
                        // 5012 give an elapsedTime of 12.
                        summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __elapsedTime;
                        AfterRmiInvocation(summary);
                    }
                    #endregion
                    break;
                }
                case Common.NotifyUpdateUserCountRet: {
                    #region ----- NotifyUpdateUserCountRet -----
                    RmiContext rmiContext = new RmiContext();
                    rmiContext.sentFrom = pa.RemoteHostID;
                    rmiContext.relayed = pa.IsRelayed;
                    rmiContext.hostTag = hostTag;
                    rmiContext.encryptMode = pa.EncryptMode;
                    rmiContext.compressMode = pa.CompressMode;
                    UInt16 curuserCount;
                    // The UInt16 is read straight into the local; no range check is done here.
                    Marshaler.Read(__msg, out curuserCount );

                    core.PostCheckReadMessage( __msg, RmiName_NotifyUpdateUserCountRet );

                    if( enableNotifyCallFromStub )
                    {
                        string __text = "";
                        // A count of 120 produces the text "120,".
                        __text += curuserCount.ToString()+",";
                        NotifyCallFromStub( Common.NotifyUpdateUserCountRet, RmiName_NotifyUpdateUserCountRet, __text );
                    }

                    if( enableStubProfiling )
                    {
                        BeforeRmiSummary summary = new BeforeRmiSummary();
                        summary.rmiID = Common.NotifyUpdateUserCountRet;
                        summary.rmiName = RmiName_NotifyUpdateUserCountRet;
                        summary.hostID = remote;
                        summary.hostTag = hostTag;
                        BeforeRmiInvocation(summary);
                    }

                    long __elapsedTime = PreciseCurrentTime.GetTimeMs();
                    bool __ret = NotifyUpdateUserCountRet( remote, rmiContext , curuserCount );
                    if( __ret == false )
                    {
                        base.core.ShowNotImplementedRmiWarning( RmiName_NotifyUpdateUserCountRet );
                    }

                    if( enableStubProfiling )
                    {
                        AfterRmiSummary summary = new AfterRmiSummary();
                        summary.rmiID = Common.NotifyUpdateUserCountRet;
                        summary.rmiName = RmiName_NotifyUpdateUserCountRet;
                        summary.hostID = remote;
                        summary.hostTag = hostTag;
                        summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __elapsedTime;
                        AfterRmiInvocation(summary);
                    }
                    #endregion
                    break;
                }
                case Common.CheckOtherDeviceLoginReq: {
                    #region ----- CheckOtherDeviceLoginReq -----
                    RmiContext rmiContext = new RmiContext();
                    rmiContext.sentFrom = pa.RemoteHostID;
                    rmiContext.relayed = pa.IsRelayed;
                    rmiContext.hostTag = hostTag;
                    rmiContext.encryptMode = pa.EncryptMode;
                    rmiContext.compressMode = pa.CompressMode;
                    Int32 accountUID;
                    // The only field. The handler receives the account number exactly as sent.
                    Marshaler.Read(__msg, out accountUID );

                    core.PostCheckReadMessage( __msg, RmiName_CheckOtherDeviceLoginReq );

                    if( enableNotifyCallFromStub )
                    {
                        string __text = "";
                        __text += accountUID.ToString()+",";
                        NotifyCallFromStub( Common.CheckOtherDeviceLoginReq, RmiName_CheckOtherDeviceLoginReq, __text );
                    }

                    if( enableStubProfiling )
                    {
                        BeforeRmiSummary summary = new BeforeRmiSummary();
                        summary.rmiID = Common.CheckOtherDeviceLoginReq;
                        summary.rmiName = RmiName_CheckOtherDeviceLoginReq;
                        summary.hostID = remote;
                        summary.hostTag = hostTag;
                        BeforeRmiInvocation(summary);
                    }

                    long __elapsedTime = PreciseCurrentTime.GetTimeMs();
                    bool __ret = CheckOtherDeviceLoginReq( remote, rmiContext , accountUID );
                    if( __ret == false )
                    {
                        base.core.ShowNotImplementedRmiWarning( RmiName_CheckOtherDeviceLoginReq );
                    }

                    if( enableStubProfiling )
                    {
                        AfterRmiSummary summary = new AfterRmiSummary();
                        summary.rmiID = Common.CheckOtherDeviceLoginReq;
                        summary.rmiName = RmiName_CheckOtherDeviceLoginReq;
                        summary.hostID = remote;
                        summary.hostTag = hostTag;
                        summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __elapsedTime;
                        AfterRmiInvocation(summary);
                    }
                    #endregion
                    break;
                }
                case Common.GetGameServerIPReq: {
                    #region ----- GetGameServerIPReq -----
                    RmiContext rmiContext = new RmiContext();
                    rmiContext.sentFrom = pa.RemoteHostID;
                    rmiContext.relayed = pa.IsRelayed;
                    rmiContext.hostTag = hostTag;
                    rmiContext.encryptMode = pa.EncryptMode;
                    rmiContext.compressMode = pa.CompressMode;

                    // With no fields to read, the message number is the only content checked.
                    core.PostCheckReadMessage( __msg, RmiName_GetGameServerIPReq );

                    if( enableNotifyCallFromStub )
                    {
                        // With no arguments, the notification text stays empty.
                        string __text = "";
                        NotifyCallFromStub( Common.GetGameServerIPReq, RmiName_GetGameServerIPReq, __text );
                    }

                    if( enableStubProfiling )
                    {
                        BeforeRmiSummary summary = new BeforeRmiSummary();
                        summary.rmiID = Common.GetGameServerIPReq;
                        summary.rmiName = RmiName_GetGameServerIPReq;
                        summary.hostID = remote;
                        summary.hostTag = hostTag;
                        BeforeRmiInvocation(summary);
                    }

                    long __elapsedTime = PreciseCurrentTime.GetTimeMs();
                    bool __ret = GetGameServerIPReq( remote, rmiContext );
                    if( __ret == false )
                    {
                        base.core.ShowNotImplementedRmiWarning( RmiName_GetGameServerIPReq );
                    }

                    if( enableStubProfiling )
                    {
                        AfterRmiSummary summary = new AfterRmiSummary();
                        summary.rmiID = Common.GetGameServerIPReq;
                        summary.rmiName = RmiName_GetGameServerIPReq;
                        summary.hostID = remote;
                        summary.hostTag = hostTag;
                        summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __elapsedTime;
                        AfterRmiInvocation(summary);
                    }
                    #endregion
                    break;
                }
                case Common.NotifyEndCalPvPRanking: {
                    #region ----- NotifyEndCalPvPRanking -----
                    RmiContext rmiContext = new RmiContext();
                    rmiContext.sentFrom = pa.RemoteHostID;
                    rmiContext.relayed = pa.IsRelayed;
                    rmiContext.hostTag = hostTag;
                    rmiContext.encryptMode = pa.EncryptMode;
                    rmiContext.compressMode = pa.CompressMode;

                    // Like GetGameServerIPReq, this message has no fields, so the check follows
                    // the context setup directly.
                    core.PostCheckReadMessage( __msg, RmiName_NotifyEndCalPvPRanking );

                    if( enableNotifyCallFromStub )
                    {
                        string __text = "";
                        NotifyCallFromStub( Common.NotifyEndCalPvPRanking, RmiName_NotifyEndCalPvPRanking, __text );
                    }

                    if( enableStubProfiling )
                    {
                        BeforeRmiSummary summary = new BeforeRmiSummary();
                        summary.rmiID = Common.NotifyEndCalPvPRanking;
                        summary.rmiName = RmiName_NotifyEndCalPvPRanking;
                        summary.hostID = remote;
                        summary.hostTag = hostTag;
                        BeforeRmiInvocation(summary);
                    }

                    long __elapsedTime = PreciseCurrentTime.GetTimeMs();
                    // The handler learns only the sender and the context, because the notice
                    // carries no data.
                    bool __ret = NotifyEndCalPvPRanking( remote, rmiContext );
                    if( __ret == false )
                    {
                        base.core.ShowNotImplementedRmiWarning( RmiName_NotifyEndCalPvPRanking );
                    }

                    if( enableStubProfiling )
                    {
                        AfterRmiSummary summary = new AfterRmiSummary();
                        summary.rmiID = Common.NotifyEndCalPvPRanking;
                        summary.rmiName = RmiName_NotifyEndCalPvPRanking;
                        summary.hostID = remote;
                        summary.hostTag = hostTag;
                        summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __elapsedTime;
                        AfterRmiInvocation(summary);
                    }
                    #endregion
                    break;
                }
                // An unknown number is not consumed. The offset is restored and false is returned,
                // so the caller can try the message elsewhere or report it.
                default:
                    __msg.ReadOffset = __msgOffsetSave;
                    return false;
            }

            // Reached only after one of the five known cases. The handler's own result is not
            // passed back here.
            return true;
        }
        #endregion

        #region for rmi id
        /// <summary>
        /// Exposes to RmiStub, through a property, the same shared message-number list the Proxy
        /// returns.
        /// </summary>
        public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }
        #endregion
    }
}
