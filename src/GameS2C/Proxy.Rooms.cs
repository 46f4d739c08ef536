/*
 * Serializes the server's replies and notifications for room, matching, reward, shop, time and
 * login flows into ProudNet messages and hands them to RmiSend for one client or for many. Every
 * message is built the same way: a fresh Message takes its SimplePacketMode from core, then its
 * RmiID, then each argument in declaration order. The client side must read the fields back in
 * exactly that order and with the same widths. Each message comes as a pair of overloads, one for
 * a single HostID and one for an array, and both write identical bytes. GetRmiIDList tells the
 * base proxy which IDs this class owns.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using GameMessageCommon;
using Shared;

namespace GameS2C
{
    public partial class Proxy : RmiProxy
    {
        /// <summary>
        /// The single-target overload does the same work as the array overload below it. The only
        /// difference is that it wraps remote into a one-element array before calling RmiSend, so
        /// every send goes through the same base call.
        /// </summary>
        public bool ChangeStateStoryBookRet(HostID remote, RmiContext rmiContext, Int32 errorCode, Byte roomType, String sbsIP, UInt16 sbsPort)
        {
            // A new Message is made on every call, so no buffer or write position is shared
            // between two sends, even when they run back to back.
            Message __msg__ = new Message();
            // The mode is read from core on each send rather than cached. Each message therefore
            // follows whatever core reports at the moment it is built.
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            // The ID must be written before any argument, because the receiver reads it first to
            // pick the handler. The same ID is repeated in the paired overload. The IDs run one
            // per message from 3636 to 3649, and reusing one for two messages would send data to
            // the wrong handler.
            RmiID __rmiID__ = (RmiID)3636; __msg__.Write(__rmiID__);
            // The fields go out in parameter order: errorCode as Int32, roomType as Byte, sbsIP as
            // a string, sbsPort as UInt16. The Marshaler overload is chosen by each argument's
            // declared type, so changing a type, such as roomType to Int32, changes the byte
            // layout.
            Marshaler.Write(__msg__, errorCode);
            Marshaler.Write(__msg__, roomType);
            Marshaler.Write(__msg__, sbsIP);
            Marshaler.Write(__msg__, sbsPort);
            // A one-element array lets a single send use the same RmiSend path as a broadcast.
            HostID[] __sendTo__ = new HostID[1];
            __sendTo__[0] = remote;
            // The bool from RmiSend is returned as it is. The RmiName constant travels with the ID
            // so the base class can name the call alongside its number.
            return RmiSend(__sendTo__, rmiContext, __msg__, RmiName_ChangeStateStoryBookRet, __rmiID__);
        }

        /// <summary>
        /// Sends one message to every HostID in remotes. The arguments are serialized once,
        /// whatever the number of targets.
        /// </summary>
        public bool ChangeStateStoryBookRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, Byte roomType, String sbsIP, UInt16 sbsPort)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3636; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            Marshaler.Write(__msg__, roomType);
            Marshaler.Write(__msg__, sbsIP);
            Marshaler.Write(__msg__, sbsPort);
            return RmiSend(remotes, rmiContext, __msg__, RmiName_ChangeStateStoryBookRet, __rmiID__);
        }

        /// <summary>
        /// CreateRoomRet is sent under ID 3637 with errorCode, roomNumber and roomType.
        /// </summary>
        public bool CreateRoomRet(HostID remote, RmiContext rmiContext, Int32 errorCode, Int32 roomNumber, Byte roomType)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3637; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            // roomNumber is written as a full Int32 between errorCode and the single-byte
            // roomType. The reader must take 4, 4 and 1 bytes in that order.
            Marshaler.Write(__msg__, roomNumber);
            Marshaler.Write(__msg__, roomType);
            HostID[] __sendTo__ = new HostID[1];
            __sendTo__[0] = remote;
            return RmiSend(__sendTo__, rmiContext, __msg__, RmiName_CreateRoomRet, __rmiID__);
        }

        public bool CreateRoomRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, Int32 roomNumber, Byte roomType)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3637; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            Marshaler.Write(__msg__, roomNumber);
            Marshaler.Write(__msg__, roomType);
            return RmiSend(remotes, rmiContext, __msg__, RmiName_CreateRoomRet, __rmiID__);
        }

        /// <summary>
        /// Carries the error code and the bookTID it refers to under ID 3638. The single and array
        /// forms differ only in how the targets are passed.
        /// </summary>
        public bool ResetBookDataForRoomRet(HostID remote, RmiContext rmiContext, Int32 errorCode, Int32 bookTID)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3638; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            // bookTID follows errorCode as a second Int32. Two Int32 fields in a row can be
            // swapped by mistake without any type error on either side.
            Marshaler.Write(__msg__, bookTID);
            HostID[] __sendTo__ = new HostID[1];
            __sendTo__[0] = remote;
            return RmiSend(__sendTo__, rmiContext, __msg__, RmiName_ResetBookDataForRoomRet, __rmiID__);
        }

        public bool ResetBookDataForRoomRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, Int32 bookTID)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3638; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            Marshaler.Write(__msg__, bookTID);
            return RmiSend(remotes, rmiContext, __msg__, RmiName_ResetBookDataForRoomRet, __rmiID__);
        }

        /// <summary>
        /// Unlike the Ret messages, this one starts with reqAccountUID rather than an error code.
        /// It carries seven fields: the requesting account, room type, nickname, sbs address, port,
        /// channel and bookDetailTID.
        /// </summary>
        public bool InviteRoomFriendSend(HostID remote, RmiContext rmiContext, Int32 reqAccountUID, Byte roomType, String NickName, String sbsIP, UInt16 sbsPort, String sbsChannel, Int32 bookDetailTID)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3639; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, reqAccountUID);
            Marshaler.Write(__msg__, roomType);
            // Three strings are interleaved with fixed-width fields: NickName, then sbsIP, then
            // the UInt16 port, then sbsChannel. The receiver must read them in exactly this
            // sequence.
            Marshaler.Write(__msg__, NickName);
            Marshaler.Write(__msg__, sbsIP);
            Marshaler.Write(__msg__, sbsPort);
            Marshaler.Write(__msg__, sbsChannel);
            // bookDetailTID is the last field, so any field added to this message must go after
            // it, on both sides together, to keep the earlier offsets unchanged.
            Marshaler.Write(__msg__, bookDetailTID);
            HostID[] __sendTo__ = new HostID[1];
            __sendTo__[0] = remote;
            return RmiSend(__sendTo__, rmiContext, __msg__, RmiName_InviteRoomFriendSend, __rmiID__);
        }

        public bool InviteRoomFriendSend(HostID[] remotes, RmiContext rmiContext, Int32 reqAccountUID, Byte roomType, String NickName, String sbsIP, UInt16 sbsPort, String sbsChannel, Int32 bookDetailTID)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3639; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, reqAccountUID);
            Marshaler.Write(__msg__, roomType);
            Marshaler.Write(__msg__, NickName);
            Marshaler.Write(__msg__, sbsIP);
            Marshaler.Write(__msg__, sbsPort);
            Marshaler.Write(__msg__, sbsChannel);
            Marshaler.Write(__msg__, bookDetailTID);
            return RmiSend(remotes, rmiContext, __msg__, RmiName_InviteRoomFriendSend, __rmiID__);
        }

        /// <summary>
        /// Sent under ID 3640, with errorCode and Reply as Int32, senderNickName as a string, then
        /// reason as Int32.
        /// </summary>
        public bool JoinRoomFriendRet(HostID remote, RmiContext rmiContext, Int32 errorCode, Int32 Reply, String senderNickName, Int32 reason)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3640; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            Marshaler.Write(__msg__, Reply);
            Marshaler.Write(__msg__, senderNickName);
            Marshaler.Write(__msg__, reason);
            HostID[] __sendTo__ = new HostID[1];
            __sendTo__[0] = remote;
            return RmiSend(__sendTo__, rmiContext, __msg__, RmiName_JoinRoomFriendRet, __rmiID__);
        }

        public bool JoinRoomFriendRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, Int32 Reply, String senderNickName, Int32 reason)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3640; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            Marshaler.Write(__msg__, Reply);
            Marshaler.Write(__msg__, senderNickName);
            Marshaler.Write(__msg__, reason);
            return RmiSend(remotes, rmiContext, __msg__, RmiName_JoinRoomFriendRet, __rmiID__);
        }

        /// <summary>
        /// The smallest layout in the class: the ID followed by a single Int32 errorCode.
        /// </summary>
        public bool JoinRoomResultNotify(HostID remote, RmiContext rmiContext, Int32 errorCode)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3641; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            HostID[] __sendTo__ = new HostID[1];
            __sendTo__[0] = remote;
            return RmiSend(__sendTo__, rmiContext, __msg__, RmiName_JoinRoomResultNotify, __rmiID__);
        }

        public bool JoinRoomResultNotify(HostID[] remotes, RmiContext rmiContext, Int32 errorCode)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3641; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            return RmiSend(remotes, rmiContext, __msg__, RmiName_JoinRoomResultNotify, __rmiID__);
        }

        /// <summary>
        /// Has the same field layout as CreateRoomRet (Int32, Int32, Byte), but under ID 3642. The
        /// receiver can tell the two apart only by the ID.
        /// </summary>
        public bool ReadyStoryBookServerNotify(HostID remote, RmiContext rmiContext, Int32 errorCode, Int32 roomNumber, Byte roomType)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3642; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            Marshaler.Write(__msg__, roomNumber);
            Marshaler.Write(__msg__, roomType);
            HostID[] __sendTo__ = new HostID[1];
            __sendTo__[0] = remote;
            return RmiSend(__sendTo__, rmiContext, __msg__, RmiName_ReadyStoryBookServerNotify, __rmiID__);
        }

        public bool ReadyStoryBookServerNotify(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, Int32 roomNumber, Byte roomType)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3642; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            Marshaler.Write(__msg__, roomNumber);
            Marshaler.Write(__msg__, roomType);
            return RmiSend(remotes, rmiContext, __msg__, RmiName_ReadyStoryBookServerNotify, __rmiID__);
        }

        /// <summary>
        /// The only message with a collection payload. The list goes through DataMarshaler instead
        /// of Marshaler.
        /// </summary>
        public bool SelectPageRewardRet(HostID remote, RmiContext rmiContext, Int32 errorCode, System.Collections.Generic.List<GambleItemOutput> outputList)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3643; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            // The list's bytes follow errorCode in whatever form DataMarshaler's overload for
            // List<GambleItemOutput> writes them. The receiving side must use the matching reader.
            DataMarshaler.Write(__msg__, outputList);
            HostID[] __sendTo__ = new HostID[1];
            __sendTo__[0] = remote;
            return RmiSend(__sendTo__, rmiContext, __msg__, RmiName_SelectPageRewardRet, __rmiID__);
        }

        public bool SelectPageRewardRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, System.Collections.Generic.List<GambleItemOutput> outputList)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3643; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            DataMarshaler.Write(__msg__, outputList);
            return RmiSend(remotes, rmiContext, __msg__, RmiName_SelectPageRewardRet, __rmiID__);
        }

        /// <summary>
        /// Sent under ID 3644 with only an Int32 errorCode, the same shape as JoinRoomResultNotify
        /// but a separate ID.
        /// </summary>
        public bool StartAutoMatchingRes(HostID remote, RmiContext rmiContext, Int32 errorCode)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3644; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            HostID[] __sendTo__ = new HostID[1];
            __sendTo__[0] = remote;
            return RmiSend(__sendTo__, rmiContext, __msg__, RmiName_StartAutoMatchingRes, __rmiID__);
        }

        public bool StartAutoMatchingRes(HostID[] remotes, RmiContext rmiContext, Int32 errorCode)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3644; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            return RmiSend(remotes, rmiContext, __msg__, RmiName_StartAutoMatchingRes, __rmiID__);
        }

        /// <summary>
        /// Writes errorCode, GoodsType and GoodsTID as three Int32 fields under ID 3645.
        /// </summary>
        public bool BuyStageBuffShopGoodsRet(HostID remote, RmiContext rmiContext, Int32 errorCode, Int32 GoodsType, Int32 GoodsTID)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3645; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            // GoodsType and GoodsTID share a type. Swapping their order on one side only would
            // still deserialize without error, but the two values would be silently exchanged.
            Marshaler.Write(__msg__, GoodsType);
            Marshaler.Write(__msg__, GoodsTID);
            HostID[] __sendTo__ = new HostID[1];
            __sendTo__[0] = remote;
            return RmiSend(__sendTo__, rmiContext, __msg__, RmiName_BuyStageBuffShopGoodsRet, __rmiID__);
        }

        public bool BuyStageBuffShopGoodsRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, Int32 GoodsType, Int32 GoodsTID)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3645; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            Marshaler.Write(__msg__, GoodsType);
            Marshaler.Write(__msg__, GoodsTID);
            return RmiSend(remotes, rmiContext, __msg__, RmiName_BuyStageBuffShopGoodsRet, __rmiID__);
        }

        /// <summary>
        /// Sent under ID 3646 with errorCode, a Byte roomType, then an Int32 bookDetailTID.
        /// </summary>
        public bool StoryBookQuickJoinRet(HostID remote, RmiContext rmiContext, Int32 errorCode, Byte roomType, Int32 bookDetailTID)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3646; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            Marshaler.Write(__msg__, roomType);
            Marshaler.Write(__msg__, bookDetailTID);
            HostID[] __sendTo__ = new HostID[1];
            __sendTo__[0] = remote;
            return RmiSend(__sendTo__, rmiContext, __msg__, RmiName_StoryBookQuickJoinRet, __rmiID__);
        }

        public bool StoryBookQuickJoinRet(HostID[] remotes, RmiContext rmiContext, Int32 errorCode, Byte roomType, Int32 bookDetailTID)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3646; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            Marshaler.Write(__msg__, roomType);
            Marshaler.Write(__msg__, bookDetailTID);
            return RmiSend(remotes, rmiContext, __msg__, RmiName_StoryBookQuickJoinRet, __rmiID__);
        }

        /// <summary>
        /// The only message here with no error code. Its single field is a Double, written through
        /// the Double overload of Marshaler.
        /// </summary>
        public bool TimeGapFromUTCToServerNotify(HostID remote, RmiContext rmiContext, Double TimeGapFromUTCToServer)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3647; __msg__.Write(__rmiID__);
            // The value goes out as the 8-byte Double it is passed as. A receiver reading a
            // narrower type would lose precision and misread everything after it.
            Marshaler.Write(__msg__, TimeGapFromUTCToServer);
            HostID[] __sendTo__ = new HostID[1];
            __sendTo__[0] = remote;
            return RmiSend(__sendTo__, rmiContext, __msg__, RmiName_TimeGapFromUTCToServerNotify, __rmiID__);
        }

        public bool TimeGapFromUTCToServerNotify(HostID[] remotes, RmiContext rmiContext, Double TimeGapFromUTCToServer)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3647; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, TimeGapFromUTCToServer);
            return RmiSend(remotes, rmiContext, __msg__, RmiName_TimeGapFromUTCToServerNotify, __rmiID__);
        }

        /// <summary>
        /// Sent under ID 3648 with only an Int32 errorCode, in the same shape as the other
        /// single-field replies.
        /// </summary>
        public bool GetPurchaseItemForTWM_Ret(HostID remote, RmiContext rmiContext, Int32 errorCode)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3648; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            HostID[] __sendTo__ = new HostID[1];
            __sendTo__[0] = remote;
            return RmiSend(__sendTo__, rmiContext, __msg__, RmiName_GetPurchaseItemForTWM_Ret, __rmiID__);
        }

        public bool GetPurchaseItemForTWM_Ret(HostID[] remotes, RmiContext rmiContext, Int32 errorCode)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3648; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, errorCode);
            return RmiSend(remotes, rmiContext, __msg__, RmiName_GetPurchaseItemForTWM_Ret, __rmiID__);
        }

        /// <summary>
        /// Sends an Int32 accountUID followed by a Byte serverNo under ID 3649, the highest ID in
        /// this class.
        /// </summary>
        public bool TestStressLoginRet(HostID remote, RmiContext rmiContext, Int32 accountUID, Byte serverNo)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3649; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, accountUID);
            Marshaler.Write(__msg__, serverNo);
            HostID[] __sendTo__ = new HostID[1];
            __sendTo__[0] = remote;
            return RmiSend(__sendTo__, rmiContext, __msg__, RmiName_TestStressLoginRet, __rmiID__);
        }

        public bool TestStressLoginRet(HostID[] remotes, RmiContext rmiContext, Int32 accountUID, Byte serverNo)
        {
            Message __msg__ = new Message();
            __msg__.SimplePacketMode = core.IsSimplePacketMode();
            RmiID __rmiID__ = (RmiID)3649; __msg__.Write(__rmiID__);
            Marshaler.Write(__msg__, accountUID);
            Marshaler.Write(__msg__, serverNo);
            return RmiSend(remotes, rmiContext, __msg__, RmiName_TestStressLoginRet, __rmiID__);
        }

        /// <summary>
        /// The base RmiProxy calls this to learn which IDs this proxy sends. It returns the shared
        /// Common.RmiIDList array itself, not a copy, so changing the returned array would change
        /// it for every other user of Common.RmiIDList.
        /// </summary>
        public override RmiID[] GetRmiIDList()
        {
            return Common.RmiIDList;
        }
    };
}
