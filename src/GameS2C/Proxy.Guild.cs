/*
 * Builds and sends one outgoing message per guild reply. Each method makes a fresh Message, copies
 * the core's SimplePacketMode into it, writes a fixed RmiID, then writes its arguments in
 * declaration order, and hands the message and a target list to the inherited RmiSend. Every reply
 * has two overloads that share the same RmiID and payload layout. The single-HostID form only
 * wraps its target in a one-element array, so both forms reach the same send path. No state is
 * kept between calls, and the IDs run from 3592 to 3613 with one per reply.
 */
namespace GameS2C
{
    using System;
    using Nettention.Proud;
    using Shared;

    /// RMI Proxy class.
    /// 
    /// * It is the class that invokes RMIs.
    /// * You can use this class like a standard class.
    /// * Its methods build the message and call RmiSend internally to invoke RMIs.
    /// * Users calls RMIs through this class object.
    public partial class Proxy : RmiProxy
    {
        #region Proxy's Send RMI Invocation
        /// Sends RMI to the remote peer(s).
        public bool CheckGuildNameRet(HostID remote, RmiContext rmiContext, Int32 errorCode)
        {
            // A new Message is built on every call, so no buffer is reused between sends, and each
            // call has its own message until it is handed to RmiSend.
            Message __msg = new Message();
            // The flag is read from core at send time rather than fixed here, so each message
            // follows whatever SimplePacketMode the core reports at that moment.
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            // 3592 marks this reply on the wire, and the array overload below writes the same
            // value. If one of them changes without the other, or without the receiving side, the
            // receiver will take the message for a different reply.
            RmiID __msgid = (RmiID)3592;
            // The ID is written before any argument, so it heads the message. Every method here
            // keeps this ID-then-arguments order.
            __msg.Write(__msgid);
            // Arguments are written back to back with no field names. The receiver must read them
            // in exactly this order and with exactly these types, and inserting or reordering a
            // field shifts every later value.
            Marshaler.Write(__msg, errorCode);

            // The single-target overload only wraps remote in a one-element array, so sending to
            // one host and sending to a list holding that one host end in the same RmiSend call.
            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            // The bool from RmiSend is returned as is. Nothing in this class checks it or retries,
            // so a caller that needs to know whether the reply went out must test the result
            // itself.
            return RmiSend(remotes, rmiContext, __msg, RmiName_CheckGuildNameRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool CheckGuildNameRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode)
        {
            // The array overload takes the caller's remotes and builds the same payload as the
            // single-host form, so one message can go to several hosts in one RmiSend call.
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3592;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);

            // remotes is passed straight through, with no check here for null, empty or repeated
            // entries. What happens with such input depends on RmiSend alone.
            return RmiSend(remotes, rmiContext, __msg, RmiName_CheckGuildNameRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool CreateGuildRet(HostID remote, RmiContext rmiContext, Int32 errorCode, GuildInfo guildInfo)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            // After the ID, CreateGuildRet carries errorCode and then a GuildInfo. GetGuildInfoRet
            // uses the identical layout under 3597, so only the ID tells the two apart.
            RmiID __msgid = (RmiID)3593;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            // In this class the plain Int32, Int64 and String fields go through Marshaler, while
            // GuildInfo and the Lists go through DataMarshaler. A new field must follow the same
            // split, and the receiver must read it with the matching type.
            DataMarshaler.Write(__msg, guildInfo);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_CreateGuildRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool CreateGuildRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, GuildInfo guildInfo)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3593;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            DataMarshaler.Write(__msg, guildInfo);

            return RmiSend(remotes, rmiContext, __msg, RmiName_CreateGuildRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool JoinGuildMemberRet(HostID remote, RmiContext rmiContext, Int32 errorCode, Int64 joinedTicks)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3594;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            // For example, JoinGuildMemberRet(remote, ctx, 0, 123) puts 3594, then the Int32 0,
            // then the Int64 123 into the message. joinedTicks is an Int64, so the receiver must
            // read an Int64 in that slot, not an Int32.
            Marshaler.Write(__msg, joinedTicks);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_JoinGuildMemberRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool JoinGuildMemberRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, Int64 joinedTicks)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3594;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            // Both overloads write errorCode before joinedTicks. The wire holds no mark of which
            // overload built a message, so the two must stay identical.
            Marshaler.Write(__msg, joinedTicks);

            return RmiSend(remotes, rmiContext, __msg, RmiName_JoinGuildMemberRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool ConsentGuildMemberRet(HostID remote, RmiContext rmiContext, Int32 errorCode, Int32 accountUID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3595;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            // ConsentGuildMemberRet, RejectJoinGuildMemberRet and KickOutGuildMemberRet all carry
            // errorCode followed by one Int32 account UID. Only their IDs (3595, 3604, 3605)
            // separate them.
            Marshaler.Write(__msg, accountUID);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_ConsentGuildMemberRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool ConsentGuildMemberRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, Int32 accountUID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3595;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, accountUID);

            return RmiSend(remotes, rmiContext, __msg, RmiName_ConsentGuildMemberRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool LeaveGuildRet(HostID remote, RmiContext rmiContext, Int32 errorCode)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3596;
            __msg.Write(__msgid);
            // LeaveGuildRet carries only errorCode, the same shape as CheckGuildNameRet and
            // BreakUpGuildRet, so 3596 is the only thing that marks it.
            Marshaler.Write(__msg, errorCode);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_LeaveGuildRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool LeaveGuildRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3596;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);

            return RmiSend(remotes, rmiContext, __msg, RmiName_LeaveGuildRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool GetGuildInfoRet(HostID remote, RmiContext rmiContext, Int32 errorCode, GuildInfo guildInfo)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3597;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            // This is the same errorCode-then-GuildInfo layout as CreateGuildRet, written through
            // the same Marshaler and DataMarshaler calls.
            DataMarshaler.Write(__msg, guildInfo);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_GetGuildInfoRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool GetGuildInfoRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, GuildInfo guildInfo)
        {
            // Both GetGuildInfoRet overloads write the same two fields. The array form lets one
            // info payload reach several hosts through a single RmiSend call.
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3597;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            DataMarshaler.Write(__msg, guildInfo);

            return RmiSend(remotes, rmiContext, __msg, RmiName_GetGuildInfoRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool GetRecommendGuildListRet(HostID remote, RmiContext rmiContext, Int32 errorCode, System.Collections.Generic.List<GuildInfo> guildInfo)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3598;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            // Here guildInfo is a List<GuildInfo>, not a single GuildInfo as in GetGuildInfoRet,
            // so the receiver must read this slot with the list type.
            DataMarshaler.Write(__msg, guildInfo);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_GetRecommendGuildListRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool GetRecommendGuildListRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, System.Collections.Generic.List<GuildInfo> guildInfo)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3598;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            DataMarshaler.Write(__msg, guildInfo);

            return RmiSend(remotes, rmiContext, __msg, RmiName_GetRecommendGuildListRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool SearchGuildRet(HostID remote, RmiContext rmiContext, Int32 errorCode, System.Collections.Generic.List<GuildInfo> guildInfoList)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3599;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            // SearchGuildRet has the same layout as GetRecommendGuildListRet (errorCode, then a
            // List<GuildInfo>), under 3599 instead of 3598.
            DataMarshaler.Write(__msg, guildInfoList);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_SearchGuildRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool SearchGuildRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, System.Collections.Generic.List<GuildInfo> guildInfoList)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3599;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            DataMarshaler.Write(__msg, guildInfoList);

            return RmiSend(remotes, rmiContext, __msg, RmiName_SearchGuildRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool GuildRankingListRet(HostID remote, RmiContext rmiContext, System.Collections.Generic.List<GuildInfo> guildTop30List)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3600;
            __msg.Write(__msgid);
            // GuildRankingListRet writes no errorCode: the list follows the ID directly. A
            // receiver that first reads an Int32, as it would for the other guild lists, would
            // misread this message.
            DataMarshaler.Write(__msg, guildTop30List);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_GuildRankingListRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool GuildRankingListRet(HostID[] remotes, RmiContext rmiContext, System.Collections.Generic.List<GuildInfo> guildTop30List)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3600;
            __msg.Write(__msgid);
            // The array overload keeps the same layout with no errorCode, so both forms decode the
            // same way.
            DataMarshaler.Write(__msg, guildTop30List);

            return RmiSend(remotes, rmiContext, __msg, RmiName_GuildRankingListRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool ChangeEmblemRet(HostID remote, RmiContext rmiContext, Int32 errorCode, Int32 emblemIndex)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3601;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            // emblemIndex is sent exactly as passed. No range check happens in this method, so any
            // Int32, negatives included, reaches the receiver unchanged.
            Marshaler.Write(__msg, emblemIndex);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_ChangeEmblemRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool ChangeEmblemRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, Int32 emblemIndex)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            // emblemIndex follows errorCode in both overloads. The receiver decodes by ID alone,
            // so the two forms must never differ in order or type.
            RmiID __msgid = (RmiID)3601;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, emblemIndex);

            return RmiSend(remotes, rmiContext, __msg, RmiName_ChangeEmblemRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool AllConsentGuildMemberRet(HostID remote, RmiContext rmiContext, Int32 errorCode, System.Collections.Generic.List<Int32> accountUIDList)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3602;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            // accountUIDList is a List<Int32> written through DataMarshaler, like the GuildInfo
            // lists. It is not written through Marshaler, as the single accountUID in
            // ConsentGuildMemberRet is.
            DataMarshaler.Write(__msg, accountUIDList);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_AllConsentGuildMemberRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool AllConsentGuildMemberRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, System.Collections.Generic.List<Int32> accountUIDList)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3602;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            DataMarshaler.Write(__msg, accountUIDList);

            return RmiSend(remotes, rmiContext, __msg, RmiName_AllConsentGuildMemberRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool AllRejectJoinGuildMemberRet(HostID remote, RmiContext rmiContext, Int32 errorCode, System.Collections.Generic.List<Int32> accountUIDList)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3603;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            // AllRejectJoinGuildMemberRet uses exactly the AllConsentGuildMemberRet layout, under
            // 3603 rather than 3602. Swapping the two IDs would make the receiver take one reply
            // for the other.
            DataMarshaler.Write(__msg, accountUIDList);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_AllRejectJoinGuildMemberRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool AllRejectJoinGuildMemberRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, System.Collections.Generic.List<Int32> accountUIDList)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3603;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            DataMarshaler.Write(__msg, accountUIDList);

            return RmiSend(remotes, rmiContext, __msg, RmiName_AllRejectJoinGuildMemberRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool RejectJoinGuildMemberRet(HostID remote, RmiContext rmiContext, Int32 errorCode, Int32 accountUID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3604;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            // accountUID is forwarded unchanged. This class does not compare it against any member
            // list, so any such check lies with the caller.
            Marshaler.Write(__msg, accountUID);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_RejectJoinGuildMemberRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool RejectJoinGuildMemberRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, Int32 accountUID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3604;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, accountUID);

            return RmiSend(remotes, rmiContext, __msg, RmiName_RejectJoinGuildMemberRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool KickOutGuildMemberRet(HostID remote, RmiContext rmiContext, Int32 errorCode, Int32 accountUID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3605;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            // This has the same errorCode-then-accountUID shape as ConsentGuildMemberRet; only
            // 3605 marks it as a kick-out reply.
            Marshaler.Write(__msg, accountUID);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_KickOutGuildMemberRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool KickOutGuildMemberRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, Int32 accountUID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3605;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, accountUID);

            return RmiSend(remotes, rmiContext, __msg, RmiName_KickOutGuildMemberRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool WriteGuildNotifyRet(HostID remote, RmiContext rmiContext, Int32 errorCode, System.String guildNotifyMsg)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3606;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            // guildNotifyMsg is written as a String through Marshaler after errorCode. This method
            // applies no length limit and no null check, so any limit on the notice text lies
            // outside it.
            Marshaler.Write(__msg, guildNotifyMsg);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_WriteGuildNotifyRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool WriteGuildNotifyRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, System.String guildNotifyMsg)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3606;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, guildNotifyMsg);

            return RmiSend(remotes, rmiContext, __msg, RmiName_WriteGuildNotifyRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool BreakUpGuildRet(HostID remote, RmiContext rmiContext, Int32 errorCode)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3607;
            __msg.Write(__msgid);
            // BreakUpGuildRet carries only errorCode, like LeaveGuildRet, and is told apart from
            // it only by 3607.
            Marshaler.Write(__msg, errorCode);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_BreakUpGuildRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool BreakUpGuildRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode)
        {
            // The array form lets one break-up result reach several hosts with one message object
            // shared across all of them.
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3607;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);

            return RmiSend(remotes, rmiContext, __msg, RmiName_BreakUpGuildRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool ChangeGuildLeaderRet(HostID remote, RmiContext rmiContext, Int32 errorCode, Int32 tarAccountUID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3608;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            // tarAccountUID fills the same Int32 slot after errorCode that accountUID fills in the
            // member replies. The receiver reads it by position, not by name.
            Marshaler.Write(__msg, tarAccountUID);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_ChangeGuildLeaderRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool ChangeGuildLeaderRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, Int32 tarAccountUID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3608;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, tarAccountUID);

            return RmiSend(remotes, rmiContext, __msg, RmiName_ChangeGuildLeaderRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool OpenGuildShopRet(HostID remote, RmiContext rmiContext, Int32 errorCode, System.Collections.Generic.List<Int32> guildShopTIDList, Int64 remainTick)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3609;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            // The list sits between two scalars, so the receiver must read an Int32, then the
            // List<Int32>, then an Int64, in that order.
            DataMarshaler.Write(__msg, guildShopTIDList);
            // For example, OpenGuildShopRet(remote, ctx, 0, [10, 20], 5000) lays out 3609, the
            // Int32 0, the two-item list, and the Int64 5000.
            Marshaler.Write(__msg, remainTick);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_OpenGuildShopRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool OpenGuildShopRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, System.Collections.Generic.List<Int32> guildShopTIDList, Int64 remainTick)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3609;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            DataMarshaler.Write(__msg, guildShopTIDList);
            // The array overload writes remainTick last as well. Moving it ahead of the list in
            // either form would break decoding of that form's messages.
            Marshaler.Write(__msg, remainTick);

            return RmiSend(remotes, rmiContext, __msg, RmiName_OpenGuildShopRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool BuyGuildItemRet(HostID remote, RmiContext rmiContext, Int32 errorCode, Int32 shopTID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3610;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            // shopTID is a single Int32 after errorCode and is sent as passed, with no lookup or
            // check in this method.
            Marshaler.Write(__msg, shopTID);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_BuyGuildItemRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool BuyGuildItemRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, Int32 shopTID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3610;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, shopTID);

            return RmiSend(remotes, rmiContext, __msg, RmiName_BuyGuildItemRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool UpdatePrivateGPRet(HostID remote, RmiContext rmiContext, Int32 privateGP)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3611;
            __msg.Write(__msgid);
            // UpdatePrivateGPRet has no errorCode; privateGP is the only field after 3611. Because
            // it is an Int32, this reply cannot carry a value outside the Int32 range.
            Marshaler.Write(__msg, privateGP);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_UpdatePrivateGPRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool UpdatePrivateGPRet(HostID[] remotes, RmiContext rmiContext, Int32 privateGP)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3611;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, privateGP);

            // The array form sends the same single-field payload, so one update can go to several
            // hosts in one call.
            return RmiSend(remotes, rmiContext, __msg, RmiName_UpdatePrivateGPRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool NotifyConsentGuildRet(HostID remote, RmiContext rmiContext, System.String joinGuildName)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3612;
            __msg.Write(__msgid);
            // joinGuildName is the only field, with no errorCode before it.
            // NotifyRejectJoinGuildRet uses the same single-String layout under 3613.
            Marshaler.Write(__msg, joinGuildName);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyConsentGuildRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool NotifyConsentGuildRet(HostID[] remotes, RmiContext rmiContext, System.String joinGuildName)
        {
            // Only the target list differs from the single-host NotifyConsentGuildRet; the payload
            // is still the single String.
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3612;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, joinGuildName);

            return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyConsentGuildRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool NotifyRejectJoinGuildRet(HostID remote, RmiContext rmiContext, System.String joinGuildName)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3613;
            __msg.Write(__msgid);
            // Apart from 3613, this payload cannot be told from NotifyConsentGuildRet's, so the ID
            // alone decides which notice the receiver acts on.
            Marshaler.Write(__msg, joinGuildName);

            HostID[] remotes = new HostID[1];
            remotes[0] = remote;

            return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyRejectJoinGuildRet, __msgid);
        }

        /// Sends RMI to the remote peer(s).
        public bool NotifyRejectJoinGuildRet(HostID[] remotes, RmiContext rmiContext, System.String joinGuildName)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __msgid = (RmiID)3613;
            __msg.Write(__msgid);
            Marshaler.Write(__msg, joinGuildName);

            // As in every array form, the one __msg object is passed with the whole remotes array,
            // so every listed host is sent the same message.
            return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyRejectJoinGuildRet, __msgid);
        }
        #endregion
    }
}
