/*
 * Packs server-to-client calls for matchmaking, battles and shared story rooms into ProudNet
 * messages and hands each one to the base proxy's RmiSend. Every call takes the same path: it
 * creates a Message, copies the simple-packet mode from core, and writes the call's RmiID taken
 * from Common. It then writes the arguments in declared order, through Marshaler for plain values
 * and DataMarshaler for lists and game records, and sends the result. Each call has two overloads.
 * One takes a single HostID and wraps it in a one-element array; the other takes an array of
 * hosts. Both reach RmiSend the same way. Across calls, the methods share only the name constants
 * and the core mode, which is read fresh each time.
 */
using System.Collections.Generic;
using U = global::UnityEngine;
using Nettention.Proud;
using Shared;

namespace PvPS2C
{
    /// <summary>
    /// Each public method returns the bool that RmiSend gives back for that send. Nothing in this
    /// class inspects that value, so a caller that needs to react to a failed send must test the
    /// return itself.
    /// </summary>
    public class Proxy : RmiProxy
    {
        /// <summary>
        /// These call names are handed to RmiSend next to the numeric ID. Only the RmiID is written
        /// into the message body, so editing one of these strings changes what RmiSend is told
        /// about the call but not the bytes the receiver reads. Each string matches its method
        /// name; the matching rests only on these literals.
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
        /// Replies to one host with a single int error code. This overload builds exactly the body
        /// the array overload below builds. It differs only in wrapping remote in a new one-element
        /// array, so remote 7 becomes [7], and both forms reach RmiSend the same way.
        /// </summary>
        public bool StartMatchingRet(HostID remote, RmiContext rmiContext , int errorCode)
        {
            // A fresh Message is created on every call. Bytes from an earlier send therefore never
            // end up in this body, and two calls running at once never write into a shared buffer.
            Message __msg = new Message();
            // The mode is read from core on every call rather than cached in a field, so a change
            // to core's setting applies from the next message built.
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.StartMatchingRet;
            // The ID is written before any argument, so it is the first value in the body and
            // every argument follows it.
            __msg.Write(__rmiID);
            // Arguments are written back to back in parameter order. The receiving side must read
            // them in this same order and with the same types. Swapping two writes, or changing a
            // parameter's type, shifts the position of everything written after it.
            Marshaler.Write(__msg, errorCode);
            // This is the only step where the single host is turned into the array form RmiSend
            // takes; the message itself is already complete by now.
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            // The name constant and Common.StartMatchingRet are passed alongside the body. Both
            // must describe the same call as the ID written at the top, because RmiSend is told
            // one while the body carries the other.
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_StartMatchingRet, Common.StartMatchingRet);
        }

        /// <summary>
        /// Same body as the single-host form, built once and sent to every host in remotes through
        /// one RmiSend call. The message is assembled before the array is touched, so it is built
        /// even when remotes is empty.
        /// </summary>
        public bool StartMatchingRet(HostID[] remotes, RmiContext rmiContext , int errorCode)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.StartMatchingRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            return RmiSend(remotes,rmiContext,__msg,RmiName_StartMatchingRet, Common.StartMatchingRet);
        }

        /// <summary>
        /// Carries no arguments. The body holds only the RmiID, so receiving the call is the whole
        /// notice.
        /// </summary>
        public bool MatchingTimeOverRet(HostID remote, RmiContext rmiContext )
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.MatchingTimeOverRet;
            __msg.Write(__rmiID);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_MatchingTimeOverRet, Common.MatchingTimeOverRet);
        }

        /// <summary>
        /// Array form of the argument-less notice. Every host in remotes gets the same ID-only
        /// body.
        /// </summary>
        public bool MatchingTimeOverRet(HostID[] remotes, RmiContext rmiContext )
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.MatchingTimeOverRet;
            __msg.Write(__rmiID);
            return RmiSend(remotes,rmiContext,__msg,RmiName_MatchingTimeOverRet, Common.MatchingTimeOverRet);
        }

        /// <summary>
        /// Sends a battle roster in one message: a captain id followed by five lists written
        /// through DataMarshaler. Each list is written on its own, and nothing here checks that
        /// displayInfo, petList and the others have matching lengths or line up by index. Any such
        /// pairing is up to the caller and the reader.
        /// </summary>
        public bool NotifyBattleMemberInfoRet(HostID remote, RmiContext rmiContext , int captainCharUID, List<DisplayCharInfo> displayInfo, List<DbPetData> petList, List<int> peerCharUIDList, List<CharacterData> pvpRecordList, List<PassiveSkillInfo> passiveSkillList)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.NotifyBattleMemberInfoRet;
            __msg.Write(__rmiID);
            // The captain id is a plain int and goes through Marshaler. Everything after it is a
            // list and goes through DataMarshaler, which picks its overload from each list's
            // element type.
            Marshaler.Write(__msg, captainCharUID);
            // The write order here is the wire order: displayInfo, petList, peerCharUIDList,
            // pvpRecordList, passiveSkillList. Swapping two of these lines would make the reader
            // decode one list's bytes as the other's element type.
            DataMarshaler.Write(__msg, displayInfo);
            DataMarshaler.Write(__msg, petList);
            DataMarshaler.Write(__msg, peerCharUIDList);
            DataMarshaler.Write(__msg, pvpRecordList);
            DataMarshaler.Write(__msg, passiveSkillList);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_NotifyBattleMemberInfoRet, Common.NotifyBattleMemberInfoRet);
        }

        /// <summary>
        /// Array form. The five lists are marshaled once and that single message goes to every host
        /// in remotes, so all recipients see the same captain and the same lists.
        /// </summary>
        public bool NotifyBattleMemberInfoRet(HostID[] remotes, RmiContext rmiContext , int captainCharUID, List<DisplayCharInfo> displayInfo, List<DbPetData> petList, List<int> peerCharUIDList, List<CharacterData> pvpRecordList, List<PassiveSkillInfo> passiveSkillList)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.NotifyBattleMemberInfoRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, captainCharUID);
            DataMarshaler.Write(__msg, displayInfo);
            DataMarshaler.Write(__msg, petList);
            DataMarshaler.Write(__msg, peerCharUIDList);
            DataMarshaler.Write(__msg, pvpRecordList);
            DataMarshaler.Write(__msg, passiveSkillList);
            return RmiSend(remotes,rmiContext,__msg,RmiName_NotifyBattleMemberInfoRet, Common.NotifyBattleMemberInfoRet);
        }

        /// <summary>
        /// ID-only notice with no fields. The receiver learns nothing but which call arrived.
        /// </summary>
        public bool NotifyStartBattleRet(HostID remote, RmiContext rmiContext )
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.NotifyStartBattleRet;
            __msg.Write(__rmiID);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_NotifyStartBattleRet, Common.NotifyStartBattleRet);
        }

        /// <summary>
        /// Array form of the ID-only notice; each host in remotes gets the same empty body after
        /// the ID.
        /// </summary>
        public bool NotifyStartBattleRet(HostID[] remotes, RmiContext rmiContext )
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.NotifyStartBattleRet;
            __msg.Write(__rmiID);
            return RmiSend(remotes,rmiContext,__msg,RmiName_NotifyStartBattleRet, Common.NotifyStartBattleRet);
        }

        /// <summary>
        /// ID-only notice. Like NotifyStartBattleRet, it writes nothing after the RmiID.
        /// </summary>
        public bool NotifyBattleOverRet(HostID remote, RmiContext rmiContext )
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.NotifyBattleOverRet;
            __msg.Write(__rmiID);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_NotifyBattleOverRet, Common.NotifyBattleOverRet);
        }

        /// <summary>
        /// Array form of the ID-only notice; one body serves every host in remotes.
        /// </summary>
        public bool NotifyBattleOverRet(HostID[] remotes, RmiContext rmiContext )
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.NotifyBattleOverRet;
            __msg.Write(__rmiID);
            return RmiSend(remotes,rmiContext,__msg,RmiName_NotifyBattleOverRet, Common.NotifyBattleOverRet);
        }

        /// <summary>
        /// Sends a player's PvP figures as eight values of mixed C# types, and those types limit
        /// what fits. gainPvPPoint is a short, so a gain of 40000 cast to short wraps to -25536.
        /// consecutiveVictory is a byte, so 256 cast to byte becomes 0 in an unchecked context.
        /// </summary>
        public bool UpdatePvPResultRet(HostID remote, RmiContext rmiContext , short gainPvPPoint, int totalPvPPoint, int win, int lose, byte consecutiveVictory, int myRanking, double myPercentRaning, int particiateCnt)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.UpdatePvPResultRet;
            __msg.Write(__rmiID);
            // gainPvPPoint is the only short in the body. Widening it to int would select another
            // Marshaler.Write overload and misalign every field after it for a reader expecting a
            // short.
            Marshaler.Write(__msg, gainPvPPoint);
            Marshaler.Write(__msg, totalPvPPoint);
            Marshaler.Write(__msg, win);
            Marshaler.Write(__msg, lose);
            // consecutiveVictory is the only byte among the fields; its 0..255 range is part of
            // what the message can express.
            Marshaler.Write(__msg, consecutiveVictory);
            Marshaler.Write(__msg, myRanking);
            // myPercentRaning is the one double. Changing its type selects a different
            // Marshaler.Write overload, so a reader still expecting a double would misread it and
            // the int that follows.
            Marshaler.Write(__msg, myPercentRaning);
            Marshaler.Write(__msg, particiateCnt);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_UpdatePvPResultRet, Common.UpdatePvPResultRet);
        }

        /// <summary>
        /// Array form. Every host in remotes receives identical figures, because the eight values
        /// are written once into one shared body.
        /// </summary>
        public bool UpdatePvPResultRet(HostID[] remotes, RmiContext rmiContext , short gainPvPPoint, int totalPvPPoint, int win, int lose, byte consecutiveVictory, int myRanking, double myPercentRaning, int particiateCnt)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.UpdatePvPResultRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, gainPvPPoint);
            Marshaler.Write(__msg, totalPvPPoint);
            Marshaler.Write(__msg, win);
            Marshaler.Write(__msg, lose);
            Marshaler.Write(__msg, consecutiveVictory);
            Marshaler.Write(__msg, myRanking);
            Marshaler.Write(__msg, myPercentRaning);
            Marshaler.Write(__msg, particiateCnt);
            return RmiSend(remotes,rmiContext,__msg,RmiName_UpdatePvPResultRet, Common.UpdatePvPResultRet);
        }

        /// <summary>
        /// Tells a host that a member left. It writes captainCharUID, charUID and the isGameOver
        /// flag in that order, so one call delivers both the departure and the flag.
        /// </summary>
        public bool NotifyMemberLeaveRet(HostID remote, RmiContext rmiContext , int captainCharUID, int charUID, bool isGameOver)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.NotifyMemberLeaveRet;
            __msg.Write(__rmiID);
            // captainCharUID and charUID are both int. A call site that swaps them still compiles
            // and sends each id in the other's place.
            Marshaler.Write(__msg, captainCharUID);
            Marshaler.Write(__msg, charUID);
            Marshaler.Write(__msg, isGameOver);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_NotifyMemberLeaveRet, Common.NotifyMemberLeaveRet);
        }

        /// <summary>
        /// Array form. One body holding the same three values goes to each host in remotes.
        /// </summary>
        public bool NotifyMemberLeaveRet(HostID[] remotes, RmiContext rmiContext , int captainCharUID, int charUID, bool isGameOver)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.NotifyMemberLeaveRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, captainCharUID);
            Marshaler.Write(__msg, charUID);
            Marshaler.Write(__msg, isGameOver);
            return RmiSend(remotes,rmiContext,__msg,RmiName_NotifyMemberLeaveRet, Common.NotifyMemberLeaveRet);
        }

        /// <summary>
        /// ID-only reply. Unlike most Ret calls in this class, it carries no error code.
        /// </summary>
        public bool ReadyDoneRet(HostID remote, RmiContext rmiContext )
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.ReadyDoneRet;
            __msg.Write(__rmiID);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_ReadyDoneRet, Common.ReadyDoneRet);
        }

        /// <summary>
        /// Array form of the ID-only reply.
        /// </summary>
        public bool ReadyDoneRet(HostID[] remotes, RmiContext rmiContext )
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.ReadyDoneRet;
            __msg.Write(__rmiID);
            return RmiSend(remotes,rmiContext,__msg,RmiName_ReadyDoneRet, Common.ReadyDoneRet);
        }

        /// <summary>
        /// Reply carrying only an int errorCode. No slot is named, unlike NotifyReleaseSlot, which
        /// adds a byte slot after its error code.
        /// </summary>
        public bool InviteReserveSlotRet(HostID remote, RmiContext rmiContext , int errorCode)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.InviteReserveSlotRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_InviteReserveSlotRet, Common.InviteReserveSlotRet);
        }

        /// <summary>
        /// Array form; the same errorCode reaches every host in remotes.
        /// </summary>
        public bool InviteReserveSlotRet(HostID[] remotes, RmiContext rmiContext , int errorCode)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.InviteReserveSlotRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            return RmiSend(remotes,rmiContext,__msg,RmiName_InviteReserveSlotRet, Common.InviteReserveSlotRet);
        }

        /// <summary>
        /// Writes errorCode then slot. slot is a byte, so only slot numbers 0..255 can be
        /// expressed; a value of 256 cast to byte would arrive as 0.
        /// </summary>
        public bool NotifyReleaseSlot(HostID remote, RmiContext rmiContext , int errorCode, byte slot)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.NotifyReleaseSlot;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, slot);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_NotifyReleaseSlot, Common.NotifyReleaseSlot);
        }

        /// <summary>
        /// Array form; one errorCode and slot pair goes to each host in remotes.
        /// </summary>
        public bool NotifyReleaseSlot(HostID[] remotes, RmiContext rmiContext , int errorCode, byte slot)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.NotifyReleaseSlot;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, slot);
            return RmiSend(remotes,rmiContext,__msg,RmiName_NotifyReleaseSlot, Common.NotifyReleaseSlot);
        }

        /// <summary>
        /// Writes errorCode followed by a byte roomType. GoStoryBookServerRet below writes exactly
        /// the same two fields, so the two calls differ only in their RmiID and name, not in the
        /// shape of the body.
        /// </summary>
        public bool EnterStoryBookServerRet(HostID remote, RmiContext rmiContext , int errorCode, byte roomType)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.EnterStoryBookServerRet;
            __msg.Write(__rmiID);
            // errorCode precedes roomType here and in GoStoryBookServerRet; both methods must keep
            // the same order for the reader to decode either one.
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, roomType);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_EnterStoryBookServerRet, Common.EnterStoryBookServerRet);
        }

        /// <summary>
        /// Array form; all hosts in remotes receive the same errorCode and roomType.
        /// </summary>
        public bool EnterStoryBookServerRet(HostID[] remotes, RmiContext rmiContext , int errorCode, byte roomType)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.EnterStoryBookServerRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, roomType);
            return RmiSend(remotes,rmiContext,__msg,RmiName_EnterStoryBookServerRet, Common.EnterStoryBookServerRet);
        }

        /// <summary>
        /// Same layout as EnterStoryBookServerRet. Writing Common.GoStoryBookServerRet at the top,
        /// rather than the other call's ID, is what makes the receiver treat this body as this
        /// call.
        /// </summary>
        public bool GoStoryBookServerRet(HostID remote, RmiContext rmiContext , int errorCode, byte roomType)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.GoStoryBookServerRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, roomType);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_GoStoryBookServerRet, Common.GoStoryBookServerRet);
        }

        /// <summary>
        /// Array form; one body goes to every host in remotes.
        /// </summary>
        public bool GoStoryBookServerRet(HostID[] remotes, RmiContext rmiContext , int errorCode, byte roomType)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.GoStoryBookServerRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, roomType);
            return RmiSend(remotes,rmiContext,__msg,RmiName_GoStoryBookServerRet, Common.GoStoryBookServerRet);
        }

        /// <summary>
        /// The largest payload in the class: a RoomInfo record followed by five lists, all written
        /// through DataMarshaler. The whole body is rebuilt on every call, so sending it after one
        /// small room change resends all six values.
        /// </summary>
        public bool SendRoomInfoNotify(HostID remote, RmiContext rmiContext , RoomInfo roomInfo, List<DisplayCharInfo> displayInfo, List<DbPetData> equipPetList, List<PassiveSkillInfo> passiveSkillList, List<ActiveSkillInfo> activeSkillList, List<BuyDungeonBuff> buyDungeonBuffList)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.SendRoomInfoNotify;
            __msg.Write(__rmiID);
            // roomInfo is the first value after the ID. Moving it would shift all five lists
            // behind it for the reader.
            DataMarshaler.Write(__msg, roomInfo);
            DataMarshaler.Write(__msg, displayInfo);
            // equipPetList takes the place that petList holds in NotifyBattleMemberInfoRet. The
            // two calls order their lists differently, so they cannot share a reader.
            DataMarshaler.Write(__msg, equipPetList);
            DataMarshaler.Write(__msg, passiveSkillList);
            DataMarshaler.Write(__msg, activeSkillList);
            DataMarshaler.Write(__msg, buyDungeonBuffList);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_SendRoomInfoNotify, Common.SendRoomInfoNotify);
        }

        /// <summary>
        /// Array form. The six values are marshaled once, so one call serves every host in remotes
        /// for the cost of one build.
        /// </summary>
        public bool SendRoomInfoNotify(HostID[] remotes, RmiContext rmiContext , RoomInfo roomInfo, List<DisplayCharInfo> displayInfo, List<DbPetData> equipPetList, List<PassiveSkillInfo> passiveSkillList, List<ActiveSkillInfo> activeSkillList, List<BuyDungeonBuff> buyDungeonBuffList)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.SendRoomInfoNotify;
            __msg.Write(__rmiID);
            DataMarshaler.Write(__msg, roomInfo);
            DataMarshaler.Write(__msg, displayInfo);
            DataMarshaler.Write(__msg, equipPetList);
            DataMarshaler.Write(__msg, passiveSkillList);
            DataMarshaler.Write(__msg, activeSkillList);
            DataMarshaler.Write(__msg, buyDungeonBuffList);
            return RmiSend(remotes,rmiContext,__msg,RmiName_SendRoomInfoNotify, Common.SendRoomInfoNotify);
        }

        /// <summary>
        /// Reply with just errorCode. The leaving character is named by LeaveStoryBookNotify
        /// instead, which carries a charUID.
        /// </summary>
        public bool LeaveStoryBookRet(HostID remote, RmiContext rmiContext , int errorCode)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.LeaveStoryBookRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_LeaveStoryBookRet, Common.LeaveStoryBookRet);
        }

        /// <summary>
        /// Array form of the errorCode-only reply.
        /// </summary>
        public bool LeaveStoryBookRet(HostID[] remotes, RmiContext rmiContext , int errorCode)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.LeaveStoryBookRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            return RmiSend(remotes,rmiContext,__msg,RmiName_LeaveStoryBookRet, Common.LeaveStoryBookRet);
        }

        /// <summary>
        /// Carries only the charUID of the character being reported, with no error code and no room
        /// id in the body.
        /// </summary>
        public bool LeaveStoryBookNotify(HostID remote, RmiContext rmiContext , int charUID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.LeaveStoryBookNotify;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, charUID);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_LeaveStoryBookNotify, Common.LeaveStoryBookNotify);
        }

        /// <summary>
        /// Array form; every host in remotes receives the same charUID.
        /// </summary>
        public bool LeaveStoryBookNotify(HostID[] remotes, RmiContext rmiContext , int charUID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.LeaveStoryBookNotify;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, charUID);
            return RmiSend(remotes,rmiContext,__msg,RmiName_LeaveStoryBookNotify, Common.LeaveStoryBookNotify);
        }

        /// <summary>
        /// Reply carrying only errorCode. Compare StartStoryNotify, which carries a roomID and no
        /// error code.
        /// </summary>
        public bool StartStoryBookRet(HostID remote, RmiContext rmiContext , int errorCode)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.StartStoryBookRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_StartStoryBookRet, Common.StartStoryBookRet);
        }

        /// <summary>
        /// Array form of the errorCode-only reply.
        /// </summary>
        public bool StartStoryBookRet(HostID[] remotes, RmiContext rmiContext , int errorCode)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.StartStoryBookRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            return RmiSend(remotes,rmiContext,__msg,RmiName_StartStoryBookRet, Common.StartStoryBookRet);
        }

        /// <summary>
        /// A single int roomID with no error code.
        /// </summary>
        public bool StartStoryNotify(HostID remote, RmiContext rmiContext , int roomID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.StartStoryNotify;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, roomID);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_StartStoryNotify, Common.StartStoryNotify);
        }

        /// <summary>
        /// Array form; the same roomID goes to every host in remotes.
        /// </summary>
        public bool StartStoryNotify(HostID[] remotes, RmiContext rmiContext , int roomID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.StartStoryNotify;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, roomID);
            return RmiSend(remotes,rmiContext,__msg,RmiName_StartStoryNotify, Common.StartStoryNotify);
        }

        /// <summary>
        /// Writes roomID as a plain int, then peerCharUID as a list through DataMarshaler. The list
        /// is sent in whatever order the caller built it, because nothing here sorts or filters it.
        /// </summary>
        public bool PartyPeerRankNotify(HostID remote, RmiContext rmiContext , int roomID, List<int> peerCharUID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.PartyPeerRankNotify;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, roomID);
            DataMarshaler.Write(__msg, peerCharUID);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_PartyPeerRankNotify, Common.PartyPeerRankNotify);
        }

        /// <summary>
        /// Array form; the list is marshaled once and shared by every host in remotes.
        /// </summary>
        public bool PartyPeerRankNotify(HostID[] remotes, RmiContext rmiContext , int roomID, List<int> peerCharUID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.PartyPeerRankNotify;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, roomID);
            DataMarshaler.Write(__msg, peerCharUID);
            return RmiSend(remotes,rmiContext,__msg,RmiName_PartyPeerRankNotify, Common.PartyPeerRankNotify);
        }

        /// <summary>
        /// Writes errorCode then roomID, both int. EndStoryRet and RoomStartCountRet use the same
        /// two-int layout. Because both values have one type, a call site that swaps them compiles
        /// and sends a room id where the error code belongs.
        /// </summary>
        public bool SavePointStoryRet(HostID remote, RmiContext rmiContext , int errorCode, int roomID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.SavePointStoryRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, roomID);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_SavePointStoryRet, Common.SavePointStoryRet);
        }

        /// <summary>
        /// Array form of the two-int reply.
        /// </summary>
        public bool SavePointStoryRet(HostID[] remotes, RmiContext rmiContext , int errorCode, int roomID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.SavePointStoryRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, roomID);
            return RmiSend(remotes,rmiContext,__msg,RmiName_SavePointStoryRet, Common.SavePointStoryRet);
        }

        /// <summary>
        /// Carries roomID only.
        /// </summary>
        public bool SavePointStoryNotify(HostID remote, RmiContext rmiContext , int roomID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.SavePointStoryNotify;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, roomID);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_SavePointStoryNotify, Common.SavePointStoryNotify);
        }

        /// <summary>
        /// Array form; one roomID reaches every host in remotes.
        /// </summary>
        public bool SavePointStoryNotify(HostID[] remotes, RmiContext rmiContext , int roomID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.SavePointStoryNotify;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, roomID);
            return RmiSend(remotes,rmiContext,__msg,RmiName_SavePointStoryNotify, Common.SavePointStoryNotify);
        }

        /// <summary>
        /// Writes errorCode then roomID, both int. Passing them in the wrong order compiles and
        /// puts each value in the other's place on the wire.
        /// </summary>
        public bool EndStoryRet(HostID remote, RmiContext rmiContext , int errorCode, int roomID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.EndStoryRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, roomID);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_EndStoryRet, Common.EndStoryRet);
        }

        /// <summary>
        /// Array form of the two-int reply.
        /// </summary>
        public bool EndStoryRet(HostID[] remotes, RmiContext rmiContext , int errorCode, int roomID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.EndStoryRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, roomID);
            return RmiSend(remotes,rmiContext,__msg,RmiName_EndStoryRet, Common.EndStoryRet);
        }

        /// <summary>
        /// Writes roomID, then a StoryBookResult record through DataMarshaler. The parameter has
        /// the same name as its type. Inside this method, StoryBookResult as a value refers to the
        /// argument, so the write below marshals the passed result.
        /// </summary>
        public bool EndStoryNotify(HostID remote, RmiContext rmiContext , int roomID, StoryBookResult StoryBookResult)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.EndStoryNotify;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, roomID);
            DataMarshaler.Write(__msg, StoryBookResult);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_EndStoryNotify, Common.EndStoryNotify);
        }

        /// <summary>
        /// Array form. Every recipient gets the same StoryBookResult, because the record is written
        /// once into one shared body.
        /// </summary>
        public bool EndStoryNotify(HostID[] remotes, RmiContext rmiContext , int roomID, StoryBookResult StoryBookResult)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.EndStoryNotify;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, roomID);
            DataMarshaler.Write(__msg, StoryBookResult);
            return RmiSend(remotes,rmiContext,__msg,RmiName_EndStoryNotify, Common.EndStoryNotify);
        }

        /// <summary>
        /// Reply carrying only an int errorCode.
        /// </summary>
        public bool LoadingDoneRet(HostID remote, RmiContext rmiContext , int errorCode)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.LoadingDoneRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_LoadingDoneRet, Common.LoadingDoneRet);
        }

        /// <summary>
        /// Array form; one errorCode goes to all hosts in remotes.
        /// </summary>
        public bool LoadingDoneRet(HostID[] remotes, RmiContext rmiContext , int errorCode)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.LoadingDoneRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            return RmiSend(remotes,rmiContext,__msg,RmiName_LoadingDoneRet, Common.LoadingDoneRet);
        }

        /// <summary>
        /// ID-only notice with nothing after the RmiID.
        /// </summary>
        public bool AllReadyStartGame(HostID remote, RmiContext rmiContext )
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.AllReadyStartGame;
            __msg.Write(__rmiID);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_AllReadyStartGame, Common.AllReadyStartGame);
        }

        /// <summary>
        /// Array form of the ID-only notice.
        /// </summary>
        public bool AllReadyStartGame(HostID[] remotes, RmiContext rmiContext )
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.AllReadyStartGame;
            __msg.Write(__rmiID);
            return RmiSend(remotes,rmiContext,__msg,RmiName_AllReadyStartGame, Common.AllReadyStartGame);
        }

        /// <summary>
        /// Writes four ints in a row: errorCode, roomID, charUID, trgMonsterTID. Because all four
        /// share one type, the compiler cannot catch a call that passes them out of order. Swapping
        /// charUID and trgMonsterTID would put each in the other's slot.
        /// </summary>
        public bool KillMonsterRet(HostID remote, RmiContext rmiContext , int errorCode, int roomID, int charUID, int trgMonsterTID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.KillMonsterRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, roomID);
            Marshaler.Write(__msg, charUID);
            Marshaler.Write(__msg, trgMonsterTID);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_KillMonsterRet, Common.KillMonsterRet);
        }

        /// <summary>
        /// Array form. The four values are written once, so every host in remotes sees the same
        /// kill report.
        /// </summary>
        public bool KillMonsterRet(HostID[] remotes, RmiContext rmiContext , int errorCode, int roomID, int charUID, int trgMonsterTID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.KillMonsterRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, roomID);
            Marshaler.Write(__msg, charUID);
            Marshaler.Write(__msg, trgMonsterTID);
            return RmiSend(remotes,rmiContext,__msg,RmiName_KillMonsterRet, Common.KillMonsterRet);
        }

        /// <summary>
        /// A single int named characterUID, where sibling calls use charUID. The value on the wire
        /// is an int either way.
        /// </summary>
        public bool GiveupStoryNotify(HostID remote, RmiContext rmiContext , int characterUID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.GiveupStoryNotify;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, characterUID);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_GiveupStoryNotify, Common.GiveupStoryNotify);
        }

        /// <summary>
        /// Array form; the same characterUID goes to each host in remotes.
        /// </summary>
        public bool GiveupStoryNotify(HostID[] remotes, RmiContext rmiContext , int characterUID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.GiveupStoryNotify;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, characterUID);
            return RmiSend(remotes,rmiContext,__msg,RmiName_GiveupStoryNotify, Common.GiveupStoryNotify);
        }

        /// <summary>
        /// Writes roomID, charUID, then afterLevel as a byte, so only levels 0..255 fit. A level of
        /// 300 cast to byte arrives as 44, because 300 - 256 = 44.
        /// </summary>
        public bool UserLevelupNotify(HostID remote, RmiContext rmiContext , int roomID, int charUID, byte afterLevel)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.UserLevelupNotify;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, roomID);
            Marshaler.Write(__msg, charUID);
            Marshaler.Write(__msg, afterLevel);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_UserLevelupNotify, Common.UserLevelupNotify);
        }

        /// <summary>
        /// Array form; all hosts in remotes see the same room, character and level.
        /// </summary>
        public bool UserLevelupNotify(HostID[] remotes, RmiContext rmiContext , int roomID, int charUID, byte afterLevel)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.UserLevelupNotify;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, roomID);
            Marshaler.Write(__msg, charUID);
            Marshaler.Write(__msg, afterLevel);
            return RmiSend(remotes,rmiContext,__msg,RmiName_UserLevelupNotify, Common.UserLevelupNotify);
        }

        /// <summary>
        /// Writes petUID, a byte level and an int curExp. Unlike UserLevelupNotify, the body has no
        /// roomID. level shares the 0..255 limit of a byte.
        /// </summary>
        public bool UpdatePetLevelRet(HostID remote, RmiContext rmiContext , int petUID, byte level, int curExp)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.UpdatePetLevelRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, petUID);
            Marshaler.Write(__msg, level);
            Marshaler.Write(__msg, curExp);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_UpdatePetLevelRet, Common.UpdatePetLevelRet);
        }

        /// <summary>
        /// Array form; one body goes to every host in remotes.
        /// </summary>
        public bool UpdatePetLevelRet(HostID[] remotes, RmiContext rmiContext , int petUID, byte level, int curExp)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.UpdatePetLevelRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, petUID);
            Marshaler.Write(__msg, level);
            Marshaler.Write(__msg, curExp);
            return RmiSend(remotes,rmiContext,__msg,RmiName_UpdatePetLevelRet, Common.UpdatePetLevelRet);
        }

        /// <summary>
        /// Writes errorCode then roomID. This is the same two-int layout as SavePointStoryRet and
        /// EndStoryRet, so argument order at the call site is not checked by types.
        /// </summary>
        public bool RoomStartCountRet(HostID remote, RmiContext rmiContext , int errorCode, int roomID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.RoomStartCountRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, roomID);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_RoomStartCountRet, Common.RoomStartCountRet);
        }

        /// <summary>
        /// Array form of the two-int reply.
        /// </summary>
        public bool RoomStartCountRet(HostID[] remotes, RmiContext rmiContext , int errorCode, int roomID)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.RoomStartCountRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, roomID);
            return RmiSend(remotes,rmiContext,__msg,RmiName_RoomStartCountRet, Common.RoomStartCountRet);
        }

        /// <summary>
        /// ID-only notice. Unlike RoomStartCountRet, it carries no roomID or error code.
        /// </summary>
        public bool RoomStartCountNotify(HostID remote, RmiContext rmiContext )
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.RoomStartCountNotify;
            __msg.Write(__rmiID);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_RoomStartCountNotify, Common.RoomStartCountNotify);
        }

        /// <summary>
        /// Array form of the ID-only notice.
        /// </summary>
        public bool RoomStartCountNotify(HostID[] remotes, RmiContext rmiContext )
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.RoomStartCountNotify;
            __msg.Write(__rmiID);
            return RmiSend(remotes,rmiContext,__msg,RmiName_RoomStartCountNotify, Common.RoomStartCountNotify);
        }

        /// <summary>
        /// Writes errorCode then a byte slotNumber. InviteRoomFriendOrGuildRet has the identical
        /// layout, so only the RmiID and name separate the two calls.
        /// </summary>
        public bool OpenMyRoomSlotQuickJoinRet(HostID remote, RmiContext rmiContext , int errorCode, byte slotNumber)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.OpenMyRoomSlotQuickJoinRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, slotNumber);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_OpenMyRoomSlotQuickJoinRet, Common.OpenMyRoomSlotQuickJoinRet);
        }

        /// <summary>
        /// Array form; the same errorCode and slotNumber go to every host in remotes.
        /// </summary>
        public bool OpenMyRoomSlotQuickJoinRet(HostID[] remotes, RmiContext rmiContext , int errorCode, byte slotNumber)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.OpenMyRoomSlotQuickJoinRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, slotNumber);
            return RmiSend(remotes,rmiContext,__msg,RmiName_OpenMyRoomSlotQuickJoinRet, Common.OpenMyRoomSlotQuickJoinRet);
        }

        /// <summary>
        /// Same errorCode and byte slotNumber layout as OpenMyRoomSlotQuickJoinRet, told apart on
        /// the wire only by the RmiID written first.
        /// </summary>
        public bool InviteRoomFriendOrGuildRet(HostID remote, RmiContext rmiContext , int errorCode, byte slotNumber)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.InviteRoomFriendOrGuildRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, slotNumber);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_InviteRoomFriendOrGuildRet, Common.InviteRoomFriendOrGuildRet);
        }

        /// <summary>
        /// Array form of the errorCode and slotNumber reply.
        /// </summary>
        public bool InviteRoomFriendOrGuildRet(HostID[] remotes, RmiContext rmiContext , int errorCode, byte slotNumber)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.InviteRoomFriendOrGuildRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            Marshaler.Write(__msg, slotNumber);
            return RmiSend(remotes,rmiContext,__msg,RmiName_InviteRoomFriendOrGuildRet, Common.InviteRoomFriendOrGuildRet);
        }

        /// <summary>
        /// Writes roomID as an int, then the whole RoomSlotList through DataMarshaler. The
        /// parameter is named roomSlotArray, but its type is RoomSlotList, and the marshaler
        /// overload is chosen from that type, not from the name.
        /// </summary>
        public bool ChangeRoomSlotStateNotify(HostID remote, RmiContext rmiContext , int roomID, RoomSlotList roomSlotArray)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.ChangeRoomSlotStateNotify;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, roomID);
            DataMarshaler.Write(__msg, roomSlotArray);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_ChangeRoomSlotStateNotify, Common.ChangeRoomSlotStateNotify);
        }

        /// <summary>
        /// Array form. The slot list is marshaled once, and every host in remotes receives the same
        /// slot states.
        /// </summary>
        public bool ChangeRoomSlotStateNotify(HostID[] remotes, RmiContext rmiContext , int roomID, RoomSlotList roomSlotArray)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.ChangeRoomSlotStateNotify;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, roomID);
            DataMarshaler.Write(__msg, roomSlotArray);
            return RmiSend(remotes,rmiContext,__msg,RmiName_ChangeRoomSlotStateNotify, Common.ChangeRoomSlotStateNotify);
        }

        /// <summary>
        /// Reply carrying only an int errorCode.
        /// </summary>
        public bool ReconnectStoryBookRet(HostID remote, RmiContext rmiContext , int errorCode)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.ReconnectStoryBookRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_ReconnectStoryBookRet, Common.ReconnectStoryBookRet);
        }

        /// <summary>
        /// Array form of the errorCode-only reply.
        /// </summary>
        public bool ReconnectStoryBookRet(HostID[] remotes, RmiContext rmiContext , int errorCode)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.ReconnectStoryBookRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            return RmiSend(remotes,rmiContext,__msg,RmiName_ReconnectStoryBookRet, Common.ReconnectStoryBookRet);
        }

        /// <summary>
        /// Reply carrying only an int errorCode, built the same way as the other single-field
        /// replies.
        /// </summary>
        public bool ResurrectionRet(HostID remote, RmiContext rmiContext , int errorCode)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.ResurrectionRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            HostID[] __sendTo = new HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo,rmiContext,__msg,RmiName_ResurrectionRet, Common.ResurrectionRet);
        }

        /// <summary>
        /// Array form; the same errorCode reaches every host in remotes.
        /// </summary>
        public bool ResurrectionRet(HostID[] remotes, RmiContext rmiContext , int errorCode)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID = Common.ResurrectionRet;
            __msg.Write(__rmiID);
            Marshaler.Write(__msg, errorCode);
            return RmiSend(remotes,rmiContext,__msg,RmiName_ResurrectionRet, Common.ResurrectionRet);
        }


        /// <summary>
        /// Hands the base class Common.RmiIDList. Every method above takes the RmiID it writes from
        /// members of the same Common class.
        /// </summary>
        public override RmiID[] GetRmiIDList()
        {
            return Common.RmiIDList;
        }

    }
}
