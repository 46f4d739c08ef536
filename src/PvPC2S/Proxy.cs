//{{ Warning disabler
#pragma warning disable 414
#pragma warning disable 3021
#pragma warning disable 219
//}}
namespace PvPC2S
{
    /// <summary>
    /// Builds and sends client-to-server remote calls over the ProudNet RMI layer for PvP matching,
    /// room slots, invites, readiness, story-mode play and reconnection. Every call has two
    /// overloads, one for a single host and one for an array of hosts, and both build the same
    /// message. That message is a fresh Message whose simple-packet flag is copied from the
    /// inherited core, followed by the call's numeric RMI ID and then the arguments in declared
    /// order. Both overloads end in the inherited RmiSend, which gets the target array, the
    /// caller's RmiContext, the message, a name constant and the same ID again. Its bool result is
    /// returned unchanged, and no state is kept between calls apart from the inherited core.
    /// </summary>
    public class Proxy : Nettention.Proud.RmiProxy
    {
        /// <summary>
        /// Does no setup of its own. this.core is read by every send method but never assigned in
        /// this class, so it comes from the base RmiProxy.
        /// </summary>
        public Proxy():base()
        {}

        /// <summary>
        /// Takes no arguments, so the message holds only the RMI ID; the whole payload of this call
        /// is ID 2723.
        /// </summary>
        public bool NotifyKeepAlive( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            // A new Message is made on every call and never reused, so two sends never share a
            // buffer even when issued back to back.
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            // The simple-packet setting is read from the core when the message is built, not
            // cached in this class, so a change on the core affects only messages built
            // afterwards.
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            // Cast from a plain int literal, and the same literal appears again in the RmiSend
            // call below. Both copies must be changed together, or the ID written into the body
            // and the ID handed to RmiSend will disagree.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2723);
            // The ID is always the first value written, ahead of any argument; every method in
            // this class follows this order.
            __msg.Write(__rmiID);

            // Wraps the single host in a one-element array so this overload can call the same
            // RmiSend as the array overload; for example, remote X becomes {X}.
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            // Returns whatever bool RmiSend gives; this class adds no retry, logging or error
            // handling of its own.
            return RmiSend(__sendTo,rmiContext,__msg, RmiName_NotifyKeepAlive, (Nettention.Proud.RmiID)(2723));
        }

        /// <summary>
        /// Builds one message and sends it to every host in remotes. The array is passed straight
        /// through, neither copied nor checked here, so handling of a null or empty array is left
        /// to RmiSend.
        /// </summary>
        public bool NotifyKeepAlive( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2723);
            __msg.Write(__rmiID);

            // Passes the caller's own array; when it holds exactly one host, the call is
            // equivalent to the single-host overload.
            return RmiSend(remotes,rmiContext,__msg, RmiName_NotifyKeepAlive, (Nettention.Proud.RmiID)(2723));
        }

        /// <summary>
        /// charUID is an Int32 written right after the ID; a caller holding a wider or unsigned
        /// value must convert it to fit this signature.
        /// </summary>
        public bool StartMatchingReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 charUID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2724);
            __msg.Write(__rmiID);
            // The Marshaler.Write overload is chosen by the static type of the argument, so
            // changing charUID's declared type would change what is written even for the same
            // value.
            Nettention.Proud.Marshaler.Write(__msg,charUID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_StartMatchingReq, (Nettention.Proud.RmiID)(2724));
        }

        /// <summary>
        /// Produces the same message as the single-host overload; only the target list differs.
        /// </summary>
        public bool StartMatchingReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Int32 charUID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2724);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,charUID);

            return RmiSend(remotes,rmiContext,__msg, RmiName_StartMatchingReq, (Nettention.Proud.RmiID)(2724));
        }

        /// <summary>
        /// Sends only dieCharUID under ID 2725; no other character is named in this message.
        /// </summary>
        public bool KillOtherPlayerReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 dieCharUID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2725);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,dieCharUID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_KillOtherPlayerReq, (Nettention.Proud.RmiID)(2725));
        }

        public bool KillOtherPlayerReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Int32 dieCharUID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2725);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,dieCharUID);

            return RmiSend(remotes,rmiContext,__msg, RmiName_KillOtherPlayerReq, (Nettention.Proud.RmiID)(2725));
        }

        /// <summary>
        /// Has no payload: ID 2726 alone marks the request.
        /// </summary>
        public bool ReturnToLobbyReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2726);
            __msg.Write(__rmiID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_ReturnToLobbyReq, (Nettention.Proud.RmiID)(2726));
        }

        /// <summary>
        /// Same bare ID 2726 for every listed host.
        /// </summary>
        public bool ReturnToLobbyReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2726);
            __msg.Write(__rmiID);

            return RmiSend(remotes,rmiContext,__msg, RmiName_ReturnToLobbyReq, (Nettention.Proud.RmiID)(2726));
        }

        /// <summary>
        /// Carries no room or character field; the message is just ID 2727.
        /// </summary>
        public bool ReadyDoneReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2727);
            __msg.Write(__rmiID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_ReadyDoneReq, (Nettention.Proud.RmiID)(2727));
        }

        public bool ReadyDoneReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2727);
            __msg.Write(__rmiID);

            return RmiSend(remotes,rmiContext,__msg, RmiName_ReadyDoneReq, (Nettention.Proud.RmiID)(2727));
        }

        /// <summary>
        /// Like ReturnToLobbyReq, this sends only its ID, 2728; the two requests are told apart
        /// solely by that number.
        /// </summary>
        public bool LeaveRoomReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2728);
            __msg.Write(__rmiID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_LeaveRoomReq, (Nettention.Proud.RmiID)(2728));
        }

        public bool LeaveRoomReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2728);
            __msg.Write(__rmiID);

            return RmiSend(remotes,rmiContext,__msg, RmiName_LeaveRoomReq, (Nettention.Proud.RmiID)(2728));
        }

        /// <summary>
        /// Writes two fields after ID 2729: slot as one Byte, then friendAccountUID as an Int32.
        /// For example, slot 2 and friend 1005 go out as the ID, then 2, then 1005.
        /// </summary>
        public bool InviteReserveSlotReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Byte slot, System.Int32 friendAccountUID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2729);
            __msg.Write(__rmiID);
            // slot is a Byte, so only 0 to 255 can be sent. A larger int must be cast by the
            // caller, and C#'s default unchecked cast wraps it, so 258 becomes 2.
            Nettention.Proud.Marshaler.Write(__msg,slot);
            // The write order puts slot before friendAccountUID; swapping these two lines would
            // change the layout of every message sent.
            Nettention.Proud.Marshaler.Write(__msg,friendAccountUID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_InviteReserveSlotReq, (Nettention.Proud.RmiID)(2729));
        }

        /// <summary>
        /// The array form writes slot and friendAccountUID in the same order, so every listed host
        /// gets the identical two-field payload.
        /// </summary>
        public bool InviteReserveSlotReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Byte slot, System.Int32 friendAccountUID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2729);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,slot);
            Nettention.Proud.Marshaler.Write(__msg,friendAccountUID);

            return RmiSend(remotes,rmiContext,__msg, RmiName_InviteReserveSlotReq, (Nettention.Proud.RmiID)(2729));
        }

        /// <summary>
        /// Counterpart of InviteReserveSlotReq that sends only the slot byte under ID 2730, with no
        /// account UID.
        /// </summary>
        public bool CancelReserveSlotReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Byte slot)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2730);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,slot);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_CancelReserveSlotReq, (Nettention.Proud.RmiID)(2730));
        }

        public bool CancelReserveSlotReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Byte slot)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2730);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,slot);

            return RmiSend(remotes,rmiContext,__msg, RmiName_CancelReserveSlotReq, (Nettention.Proud.RmiID)(2730));
        }

        /// <summary>
        /// Sends charUID under ID 2731. GoStoryBookServerReq below has the same signature and
        /// payload and differs only in its ID, 2732, and its name constant.
        /// </summary>
        public bool EnterStoryBookServerReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 charUID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2731);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,charUID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_EnterStoryBookServerReq, (Nettention.Proud.RmiID)(2731));
        }

        public bool EnterStoryBookServerReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Int32 charUID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2731);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,charUID);

            return RmiSend(remotes,rmiContext,__msg, RmiName_EnterStoryBookServerReq, (Nettention.Proud.RmiID)(2731));
        }

        /// <summary>
        /// The body matches EnterStoryBookServerReq except for the ID and name. Copying one method
        /// into the other without changing both ID literals and the name would send the wrong
        /// request.
        /// </summary>
        public bool GoStoryBookServerReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 charUID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2732);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,charUID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_GoStoryBookServerReq, (Nettention.Proud.RmiID)(2732));
        }

        public bool GoStoryBookServerReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Int32 charUID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2732);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,charUID);

            return RmiSend(remotes,rmiContext,__msg, RmiName_GoStoryBookServerReq, (Nettention.Proud.RmiID)(2732));
        }

        /// <summary>
        /// Identifies the room by roomID rather than by character, unlike the enter and go calls
        /// above.
        /// </summary>
        public bool LeaveStoryBookReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 roomID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2733);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,roomID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_LeaveStoryBookReq, (Nettention.Proud.RmiID)(2733));
        }

        public bool LeaveStoryBookReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Int32 roomID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2733);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,roomID);

            return RmiSend(remotes,rmiContext,__msg, RmiName_LeaveStoryBookReq, (Nettention.Proud.RmiID)(2733));
        }

        /// <summary>
        /// Same roomID-only payload as LeaveStoryBookReq, told apart only by ID 2734.
        /// </summary>
        public bool StartStoryBookReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 roomID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2734);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,roomID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_StartStoryBookReq, (Nettention.Proud.RmiID)(2734));
        }

        public bool StartStoryBookReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Int32 roomID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2734);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,roomID);

            return RmiSend(remotes,rmiContext,__msg, RmiName_StartStoryBookReq, (Nettention.Proud.RmiID)(2734));
        }

        /// <summary>
        /// Writes three fields of different types after ID 2735: roomID as Int32, resultClear as
        /// Boolean and totalMilliseconds as Double.
        /// </summary>
        public bool EndStoryReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 roomID, System.Boolean resultClear, System.Double totalMilliseconds)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2735);
            __msg.Write(__rmiID);
            // Trace: roomID 12, resultClear true and totalMilliseconds 95250.5 produce ID 2735,
            // then 12, true, 95250.5, in that order.
            Nettention.Proud.Marshaler.Write(__msg,roomID);
            Nettention.Proud.Marshaler.Write(__msg,resultClear);
            // totalMilliseconds is a Double, so fractional values survive. No rounding or unit
            // conversion happens here; the value is written exactly as passed.
            Nettention.Proud.Marshaler.Write(__msg,totalMilliseconds);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_EndStoryReq, (Nettention.Proud.RmiID)(2735));
        }

        /// <summary>
        /// One message is built for all hosts, so every host receives the same roomID, resultClear
        /// and totalMilliseconds.
        /// </summary>
        public bool EndStoryReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Int32 roomID, System.Boolean resultClear, System.Double totalMilliseconds)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2735);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,roomID);
            Nettention.Proud.Marshaler.Write(__msg,resultClear);
            Nettention.Proud.Marshaler.Write(__msg,totalMilliseconds);

            return RmiSend(remotes,rmiContext,__msg, RmiName_EndStoryReq, (Nettention.Proud.RmiID)(2735));
        }

        /// <summary>
        /// Bare ID 2736, with no room or character field.
        /// </summary>
        public bool LoadingDoneReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2736);
            __msg.Write(__rmiID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_LoadingDoneReq, (Nettention.Proud.RmiID)(2736));
        }

        public bool LoadingDoneReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2736);
            __msg.Write(__rmiID);

            return RmiSend(remotes,rmiContext,__msg, RmiName_LoadingDoneReq, (Nettention.Proud.RmiID)(2736));
        }

        /// <summary>
        /// Three Int32 fields follow ID 2737: roomID, charUID and trgMonsterTID. All three share
        /// one type, so the compiler will not catch two of them passed in the wrong order.
        /// </summary>
        public bool KillMonsterReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 roomID, System.Int32 charUID, System.Int32 trgMonsterTID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2737);
            __msg.Write(__rmiID);
            // The write order matches the parameter list; for example, room 4, character 88 and
            // monster 3001 go out as 4, 88, 3001 after the ID.
            Nettention.Proud.Marshaler.Write(__msg,roomID);
            Nettention.Proud.Marshaler.Write(__msg,charUID);
            Nettention.Proud.Marshaler.Write(__msg,trgMonsterTID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_KillMonsterReq, (Nettention.Proud.RmiID)(2737));
        }

        public bool KillMonsterReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Int32 roomID, System.Int32 charUID, System.Int32 trgMonsterTID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2737);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,roomID);
            Nettention.Proud.Marshaler.Write(__msg,charUID);
            Nettention.Proud.Marshaler.Write(__msg,trgMonsterTID);

            return RmiSend(remotes,rmiContext,__msg, RmiName_KillMonsterReq, (Nettention.Proud.RmiID)(2737));
        }

        /// <summary>
        /// Sends only roomID, under ID 2738, the same shape as LeaveStoryBookReq and
        /// StartStoryBookReq.
        /// </summary>
        public bool GiveupStoryReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 roomID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2738);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,roomID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_GiveupStoryReq, (Nettention.Proud.RmiID)(2738));
        }

        public bool GiveupStoryReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Int32 roomID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2738);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,roomID);

            return RmiSend(remotes,rmiContext,__msg, RmiName_GiveupStoryReq, (Nettention.Proud.RmiID)(2738));
        }

        /// <summary>
        /// Takes no arguments, so the message names no character; it is the bare ID 2739.
        /// </summary>
        public bool ResurrectionReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2739);
            __msg.Write(__rmiID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_ResurrectionReq, (Nettention.Proud.RmiID)(2739));
        }

        public bool ResurrectionReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2739);
            __msg.Write(__rmiID);

            return RmiSend(remotes,rmiContext,__msg, RmiName_ResurrectionReq, (Nettention.Proud.RmiID)(2739));
        }

        /// <summary>
        /// Sends only roomID, under ID 2740.
        /// </summary>
        public bool RoomStartCountReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 roomID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2740);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,roomID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_RoomStartCountReq, (Nettention.Proud.RmiID)(2740));
        }

        public bool RoomStartCountReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Int32 roomID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2740);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,roomID);

            return RmiSend(remotes,rmiContext,__msg, RmiName_RoomStartCountReq, (Nettention.Proud.RmiID)(2740));
        }

        /// <summary>
        /// slotNumber and isOpen are both Bytes rather than an int and a bool. isOpen is written as
        /// a full byte, so any value from 0 to 255 passes through unchanged.
        /// </summary>
        public bool OpenMyRoomSlotQuickJoinReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 roomID, System.Byte slotNumber, System.Byte isOpen)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2741);
            __msg.Write(__rmiID);
            // The layout is roomID as Int32, then slotNumber as Byte, then isOpen as Byte. For
            // example, room 9, slot 1, isOpen 1 writes 9, 1, 1 after ID 2741.
            Nettention.Proud.Marshaler.Write(__msg,roomID);
            Nettention.Proud.Marshaler.Write(__msg,slotNumber);
            Nettention.Proud.Marshaler.Write(__msg,isOpen);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_OpenMyRoomSlotQuickJoinReq, (Nettention.Proud.RmiID)(2741));
        }

        /// <summary>
        /// Same three-field layout as the single-host form, and the bytes are identical for every
        /// recipient.
        /// </summary>
        public bool OpenMyRoomSlotQuickJoinReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Int32 roomID, System.Byte slotNumber, System.Byte isOpen)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2741);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,roomID);
            Nettention.Proud.Marshaler.Write(__msg,slotNumber);
            Nettention.Proud.Marshaler.Write(__msg,isOpen);

            return RmiSend(remotes,rmiContext,__msg, RmiName_OpenMyRoomSlotQuickJoinReq, (Nettention.Proud.RmiID)(2741));
        }

        /// <summary>
        /// Sends only roomID under ID 2742; no invitee is listed in the message.
        /// </summary>
        public bool InviteRoomFriendOrGuildReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 roomID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2742);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,roomID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_InviteRoomFriendOrGuildReq, (Nettention.Proud.RmiID)(2742));
        }

        public bool InviteRoomFriendOrGuildReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Int32 roomID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2742);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,roomID);

            return RmiSend(remotes,rmiContext,__msg, RmiName_InviteRoomFriendOrGuildReq, (Nettention.Proud.RmiID)(2742));
        }

        /// <summary>
        /// Carries charUID rather than roomID under ID 2743, unlike the leave, start, end and
        /// give-up calls, which take a room.
        /// </summary>
        public bool ReconnectStoryBookReq( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 charUID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2743);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,charUID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(__sendTo,rmiContext,__msg, RmiName_ReconnectStoryBookReq, (Nettention.Proud.RmiID)(2743));
        }

        public bool ReconnectStoryBookReq( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Int32 charUID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(2743);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg,charUID);

            return RmiSend(remotes,rmiContext,__msg, RmiName_ReconnectStoryBookReq, (Nettention.Proud.RmiID)(2743));
        }

       #region RMI Name - ID matching
        /// <summary>
        /// Each name constant is passed to RmiSend beside its numeric ID. The strings are never
        /// written into the message body, so renaming one changes only the name RmiSend receives.
        /// </summary>
        private const string RmiName_NotifyKeepAlive = "NotifyKeepAlive";
        private const string RmiName_StartMatchingReq = "StartMatchingReq";
        private const string RmiName_KillOtherPlayerReq = "KillOtherPlayerReq";
        private const string RmiName_ReturnToLobbyReq = "ReturnToLobbyReq";
        private const string RmiName_ReadyDoneReq = "ReadyDoneReq";
        private const string RmiName_LeaveRoomReq = "LeaveRoomReq";
        private const string RmiName_InviteReserveSlotReq = "InviteReserveSlotReq";
        private const string RmiName_CancelReserveSlotReq = "CancelReserveSlotReq";
        private const string RmiName_EnterStoryBookServerReq = "EnterStoryBookServerReq";
        private const string RmiName_GoStoryBookServerReq = "GoStoryBookServerReq";
        private const string RmiName_LeaveStoryBookReq = "LeaveStoryBookReq";
        private const string RmiName_StartStoryBookReq = "StartStoryBookReq";
        private const string RmiName_EndStoryReq = "EndStoryReq";
        private const string RmiName_LoadingDoneReq = "LoadingDoneReq";
        private const string RmiName_KillMonsterReq = "KillMonsterReq";
        private const string RmiName_GiveupStoryReq = "GiveupStoryReq";
        private const string RmiName_ResurrectionReq = "ResurrectionReq";
        private const string RmiName_RoomStartCountReq = "RoomStartCountReq";
        private const string RmiName_OpenMyRoomSlotQuickJoinReq = "OpenMyRoomSlotQuickJoinReq";
        private const string RmiName_InviteRoomFriendOrGuildReq = "InviteRoomFriendOrGuildReq";
        private const string RmiName_ReconnectStoryBookReq = "ReconnectStoryBookReq";
        /// <summary>
        /// Points at the name of NotifyKeepAlive, the call with the lowest ID in this class, 2723.
        /// </summary>
        private const string RmiName_First = RmiName_NotifyKeepAlive;
        #endregion

        /// <summary>
        /// Returns Common.RmiIDList rather than building a list from the literals in this class, so
        /// nothing here checks the IDs 2723 to 2743 against that list.
        /// </summary>
        public override Nettention.Proud.RmiID[] GetRmiIDList() { return Common.RmiIDList; }
    }

}
//}}Warning disabler
#pragma warning restore 414
#pragma warning restore 3021
#pragma warning restore 219
