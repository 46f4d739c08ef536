/*
 * Builds and sends server-to-client remote calls about pets, PvP and skills. Each public method
 * packs its arguments into a ProudNet Message behind a fixed RmiID and passes it to RmiSend from
 * the RmiProxy base. Every method follows the same path: create a Message, copy the core's
 * simple-packet mode onto it, write the ID, write the arguments in parameter order, then send to
 * one host or to an array of hosts. Primitive values are written with Nettention.Proud.Marshaler,
 * and lists and Shared types with Shared.DataMarshaler. The only state involved is the inherited
 * core and the constant IDs, so calls can be made in any order.
 */
using System.Collections.Generic;

namespace GameS2C
{
    public partial class Proxy: Nettention.Proud.RmiProxy
    {
        /// <summary>
        /// Message IDs for the calls below, one per call name and running consecutively from 3530
        /// to 3550. The ID is the first thing written into each message, and the receiving end uses
        /// it to choose a handler. Changing a value, or giving two calls the same value, would send
        /// messages to the wrong handler.
        /// </summary>
        private const Nettention.Proud.RmiID RmiID_UpgradePetRet = (Nettention.Proud.RmiID)3530;
        private const Nettention.Proud.RmiID RmiID_ReturnPetToStoryRet = (Nettention.Proud.RmiID)3531;
        private const Nettention.Proud.RmiID RmiID_InsertJemOnSocketToPetRet = (Nettention.Proud.RmiID)3532;
        private const Nettention.Proud.RmiID RmiID_ExtractJemStoneToPetRet = (Nettention.Proud.RmiID)3533;
        private const Nettention.Proud.RmiID RmiID_StrengthenPetRet = (Nettention.Proud.RmiID)3534;
        private const Nettention.Proud.RmiID RmiID_PetCompositeRet = (Nettention.Proud.RmiID)3535;
        private const Nettention.Proud.RmiID RmiID_UsePetItemRet = (Nettention.Proud.RmiID)3536;
        private const Nettention.Proud.RmiID RmiID_CombinePetItemRet = (Nettention.Proud.RmiID)3537;
        private const Nettention.Proud.RmiID RmiID_CreatePetByCollectionRet = (Nettention.Proud.RmiID)3538;
        private const Nettention.Proud.RmiID RmiID_CreatePetByRubyRet = (Nettention.Proud.RmiID)3539;
        private const Nettention.Proud.RmiID RmiID_PetCollectionNotify = (Nettention.Proud.RmiID)3540;
        private const Nettention.Proud.RmiID RmiID_AddPetNotify = (Nettention.Proud.RmiID)3541;
        private const Nettention.Proud.RmiID RmiID_SetPetPvPDeckRet = (Nettention.Proud.RmiID)3542;
        private const Nettention.Proud.RmiID RmiID_NotifyPetPvPBattleRet = (Nettention.Proud.RmiID)3543;
        private const Nettention.Proud.RmiID RmiID_GetFriendPetRankingRet = (Nettention.Proud.RmiID)3544;
        private const Nettention.Proud.RmiID RmiID_GetPetPvPFiftyRankingRet = (Nettention.Proud.RmiID)3545;
        private const Nettention.Proud.RmiID RmiID_StartPetPvPMatchingRet = (Nettention.Proud.RmiID)3546;
        private const Nettention.Proud.RmiID RmiID_NotifyFinishGameRet = (Nettention.Proud.RmiID)3547;
        private const Nettention.Proud.RmiID RmiID_NotifyGameResultRet = (Nettention.Proud.RmiID)3548;
        private const Nettention.Proud.RmiID RmiID_ResetSkillRet = (Nettention.Proud.RmiID)3549;
        private const Nettention.Proud.RmiID RmiID_LearnSkillRet = (Nettention.Proud.RmiID)3550;

        /// <summary>
        /// Sends the result of an upgrade to every host in remotes. The layout is errorCode
        /// followed by outPutPetUID, both ints. The whole array goes to RmiSend, so one message is
        /// built no matter how many hosts receive it.
        /// </summary>
        public bool UpgradePetRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode, int outPutPetUID)
        {
            // A new Message is built on every call and stays local to it, so no buffer is shared
            // between sends.
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            // The core's mode is copied before anything is written, so every later write in this
            // message uses the same mode as the connection.
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_UpgradePetRet;
            // The ID has to come before any argument: the reader takes it first to choose the
            // handler, then reads the remaining fields in exactly this order.
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Nettention.Proud.Marshaler.Write(__msg, outPutPetUID);

            // Returns RmiSend's result unchanged. The method does no checks of its own, so a null
            // or empty remotes array is handled only by RmiSend.
            return RmiSend(remotes, rmiContext, __msg, RmiName_UpgradePetRet, RmiID_UpgradePetRet);
        }

        /// <summary>
        /// Single-host form of the story-return reply. It writes errorCode, gradeStoneCnt and
        /// srcPetUIDList, then wraps the one HostID in an array so it can use the same RmiSend as
        /// the array form.
        /// </summary>
        public bool ReturnPetToStoryRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int gradeStoneCnt, List<int> srcPetUIDList)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_ReturnPetToStoryRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Nettention.Proud.Marshaler.Write(__msg, gradeStoneCnt);
            // The list is written with Shared.DataMarshaler, like every List and Shared type in
            // this class. The two ints before it use the library marshaler.
            Shared.DataMarshaler.Write(__msg, srcPetUIDList);

            // Wrapping the host in a new one-element array is the only difference from the array
            // overload; the bytes written are the same. A change to the fields in one overload
            // must be made in the other too, or the two will send different layouts under one ID.
            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_ReturnPetToStoryRet, RmiID_ReturnPetToStoryRet);
        }

        /// <summary>
        /// Array form. It sends errorCode, gradeStoneCnt and srcPetUIDList to every listed host in
        /// a single RmiSend.
        /// </summary>
        public bool ReturnPetToStoryRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode, int gradeStoneCnt, List<int> srcPetUIDList)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_ReturnPetToStoryRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Nettention.Proud.Marshaler.Write(__msg, gradeStoneCnt);
            Shared.DataMarshaler.Write(__msg, srcPetUIDList);

            return RmiSend(remotes, rmiContext, __msg, RmiName_ReturnPetToStoryRet, RmiID_ReturnPetToStoryRet);
        }

        /// <summary>
        /// Reply to a Jem socket insert. After errorCode it writes the pet as one Shared.DbPetData
        /// value, so the receiver gets the pet object itself rather than separate fields.
        /// </summary>
        public bool InsertJemOnSocketToPetRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, Shared.DbPetData petData)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_InsertJemOnSocketToPetRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            // The pet is written last, so the receiver reads it only after the int errorCode.
            Shared.DataMarshaler.Write(__msg, petData);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_InsertJemOnSocketToPetRet, RmiID_InsertJemOnSocketToPetRet);
        }

        /// <summary>
        /// Array form of the socket-insert reply, with the same errorCode and Shared.DbPetData
        /// layout.
        /// </summary>
        public bool InsertJemOnSocketToPetRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode, Shared.DbPetData petData)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_InsertJemOnSocketToPetRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Shared.DataMarshaler.Write(__msg, petData);

            return RmiSend(remotes, rmiContext, __msg, RmiName_InsertJemOnSocketToPetRet, RmiID_InsertJemOnSocketToPetRet);
        }

        /// <summary>
        /// Uses the same layout as the socket-insert reply (errorCode, then Shared.DbPetData) but
        /// under its own ID. The ID is the only thing on the wire that tells the two messages
        /// apart.
        /// </summary>
        public bool ExtractJemStoneToPetRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, Shared.DbPetData petData)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_ExtractJemStoneToPetRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Shared.DataMarshaler.Write(__msg, petData);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_ExtractJemStoneToPetRet, RmiID_ExtractJemStoneToPetRet);
        }

        /// <summary>
        /// Array form of the Jem extract reply, with the same two fields in the same order.
        /// </summary>
        public bool ExtractJemStoneToPetRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode, Shared.DbPetData petData)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_ExtractJemStoneToPetRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Shared.DataMarshaler.Write(__msg, petData);

            return RmiSend(remotes, rmiContext, __msg, RmiName_ExtractJemStoneToPetRet, RmiID_ExtractJemStoneToPetRet);
        }

        /// <summary>
        /// Strengthen reply. It has the same int-plus-Shared.DbPetData layout as the Jem replies
        /// and is told apart from them only by RmiID_StrengthenPetRet.
        /// </summary>
        public bool StrengthenPetRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, Shared.DbPetData petData)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_StrengthenPetRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Shared.DataMarshaler.Write(__msg, petData);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_StrengthenPetRet, RmiID_StrengthenPetRet);
        }

        /// <summary>
        /// Array form of the strengthen reply. It writes the same errorCode and petData sequence as
        /// the single-host form.
        /// </summary>
        public bool StrengthenPetRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode, Shared.DbPetData petData)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_StrengthenPetRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Shared.DataMarshaler.Write(__msg, petData);

            return RmiSend(remotes, rmiContext, __msg, RmiName_StrengthenPetRet, RmiID_StrengthenPetRet);
        }

        /// <summary>
        /// Sends four ints in order: errorCode, srcPetUID_1, srcPetUID_2 and createdPetTID. Because
        /// all four have the same type, swapping two Write calls would still send without error,
        /// but the values would land in the wrong slots. For example, the arguments (0, 11, 12, 40)
        /// put 11, then 12, then 40 after the error code, and the reader must take them back in
        /// that order.
        /// </summary>
        public bool PetCompositeRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int srcPetUID_1, int srcPetUID_2, int createdPetTID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_PetCompositeRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            // The two source UIDs go before the created TID. The reader can only tell the source
            // pets from the new pet by their position.
            Nettention.Proud.Marshaler.Write(__msg, srcPetUID_1);
            Nettention.Proud.Marshaler.Write(__msg, srcPetUID_2);
            Nettention.Proud.Marshaler.Write(__msg, createdPetTID);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_PetCompositeRet, RmiID_PetCompositeRet);
        }

        /// <summary>
        /// Array form of the composite reply, with the same four ints in the same order.
        /// </summary>
        public bool PetCompositeRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode, int srcPetUID_1, int srcPetUID_2, int createdPetTID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_PetCompositeRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Nettention.Proud.Marshaler.Write(__msg, srcPetUID_1);
            Nettention.Proud.Marshaler.Write(__msg, srcPetUID_2);
            Nettention.Proud.Marshaler.Write(__msg, createdPetTID);

            return RmiSend(remotes, rmiContext, __msg, RmiName_PetCompositeRet, RmiID_PetCompositeRet);
        }

        /// <summary>
        /// Reply to using a pet item. It sends errorCode, srcPetUID, currentLevel and currentExp.
        /// </summary>
        public bool UsePetItemRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int srcPetUID, byte currentLevel, int currentExp)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_UsePetItemRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Nettention.Proud.Marshaler.Write(__msg, srcPetUID);
            // currentLevel is a byte, so it is written at byte width between two ints, and the
            // reader must read it at that width. Its type limits the level to 0–255.
            Nettention.Proud.Marshaler.Write(__msg, currentLevel);
            Nettention.Proud.Marshaler.Write(__msg, currentExp);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_UsePetItemRet, RmiID_UsePetItemRet);
        }

        /// <summary>
        /// Array form of the item-use reply. It writes the byte level in the same position as the
        /// single-host form.
        /// </summary>
        public bool UsePetItemRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode, int srcPetUID, byte currentLevel, int currentExp)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_UsePetItemRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Nettention.Proud.Marshaler.Write(__msg, srcPetUID);
            Nettention.Proud.Marshaler.Write(__msg, currentLevel);
            Nettention.Proud.Marshaler.Write(__msg, currentExp);

            return RmiSend(remotes, rmiContext, __msg, RmiName_UsePetItemRet, RmiID_UsePetItemRet);
        }

        /// <summary>
        /// Reply to combining pet items. It sends errorCode, outPetItemTID, and a List of
        /// Shared.CommodityItem written with Shared.DataMarshaler.
        /// </summary>
        public bool CombinePetItemRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int outPetItemTID, List<Shared.CommodityItem > commodityItems)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_CombinePetItemRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Nettention.Proud.Marshaler.Write(__msg, outPetItemTID);
            // The commodity list always comes last, after the two ints. Any fields added later
            // have to keep this order on both ends.
            Shared.DataMarshaler.Write(__msg, commodityItems);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_CombinePetItemRet, RmiID_CombinePetItemRet);
        }

        /// <summary>
        /// Array form of the combine reply, with the same int, int, list layout.
        /// </summary>
        public bool CombinePetItemRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode, int outPetItemTID, List<Shared.CommodityItem > commodityItems)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_CombinePetItemRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Nettention.Proud.Marshaler.Write(__msg, outPetItemTID);
            Shared.DataMarshaler.Write(__msg, commodityItems);

            return RmiSend(remotes, rmiContext, __msg, RmiName_CombinePetItemRet, RmiID_CombinePetItemRet);
        }

        /// <summary>
        /// Has the same field types and order as the combine reply (int, int, List of
        /// Shared.CommodityItem) but under RmiID_CreatePetByCollectionRet. The second int here is
        /// named outPetTID.
        /// </summary>
        public bool CreatePetByCollectionRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int outPetTID, List<Shared.CommodityItem > commodityItems)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_CreatePetByCollectionRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Nettention.Proud.Marshaler.Write(__msg, outPetTID);
            Shared.DataMarshaler.Write(__msg, commodityItems);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_CreatePetByCollectionRet, RmiID_CreatePetByCollectionRet);
        }

        /// <summary>
        /// Array form of the collection-create reply, with the same three fields.
        /// </summary>
        public bool CreatePetByCollectionRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode, int outPetTID, List<Shared.CommodityItem > commodityItems)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_CreatePetByCollectionRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Nettention.Proud.Marshaler.Write(__msg, outPetTID);
            Shared.DataMarshaler.Write(__msg, commodityItems);

            return RmiSend(remotes, rmiContext, __msg, RmiName_CreatePetByCollectionRet, RmiID_CreatePetByCollectionRet);
        }

        /// <summary>
        /// Sends only errorCode and outPetTID. Unlike the collection-create reply, it writes no
        /// commodity list, so a reader expecting one would read past the end of this message.
        /// </summary>
        public bool CreatePetByRubyRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int outPetTID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_CreatePetByRubyRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Nettention.Proud.Marshaler.Write(__msg, outPetTID);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_CreatePetByRubyRet, RmiID_CreatePetByRubyRet);
        }

        /// <summary>
        /// Array form of the ruby-create reply, with the same two ints.
        /// </summary>
        public bool CreatePetByRubyRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode, int outPetTID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_CreatePetByRubyRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Nettention.Proud.Marshaler.Write(__msg, outPetTID);

            return RmiSend(remotes, rmiContext, __msg, RmiName_CreatePetByRubyRet, RmiID_CreatePetByRubyRet);
        }

        /// <summary>
        /// A notice rather than a reply. There is no errorCode; the message holds only the ID and
        /// petCollectionTIDList.
        /// </summary>
        public bool PetCollectionNotify(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, List<int> petCollectionTIDList)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_PetCollectionNotify;
            __msg.Write(__rmiID);
            Shared.DataMarshaler.Write(__msg, petCollectionTIDList);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_PetCollectionNotify, RmiID_PetCollectionNotify);
        }

        /// <summary>
        /// Array form of the collection notice. It sends one List of int to every listed host.
        /// </summary>
        public bool PetCollectionNotify(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, List<int> petCollectionTIDList)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_PetCollectionNotify;
            __msg.Write(__rmiID);
            Shared.DataMarshaler.Write(__msg, petCollectionTIDList);

            return RmiSend(remotes, rmiContext, __msg, RmiName_PetCollectionNotify, RmiID_PetCollectionNotify);
        }

        /// <summary>
        /// Writes the same single List of int as the collection notice, and its parameter is also
        /// named petCollectionTIDList. Only the RmiID tells the two messages apart on the wire.
        /// </summary>
        public bool AddPetNotify(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, List<int> petCollectionTIDList)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_AddPetNotify;
            __msg.Write(__rmiID);
            Shared.DataMarshaler.Write(__msg, petCollectionTIDList);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_AddPetNotify, RmiID_AddPetNotify);
        }

        /// <summary>
        /// Array form of the add-pet notice, with the same one-list layout.
        /// </summary>
        public bool AddPetNotify(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, List<int> petCollectionTIDList)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_AddPetNotify;
            __msg.Write(__rmiID);
            Shared.DataMarshaler.Write(__msg, petCollectionTIDList);

            return RmiSend(remotes, rmiContext, __msg, RmiName_AddPetNotify, RmiID_AddPetNotify);
        }

        /// <summary>
        /// Reply to setting the PvP deck. It sends errorCode followed by petUIDLIst, the list of
        /// pet UIDs, written with Shared.DataMarshaler.
        /// </summary>
        public bool SetPetPvPDeckRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, List<int> petUIDLIst)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_SetPetPvPDeckRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Shared.DataMarshaler.Write(__msg, petUIDLIst);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_SetPetPvPDeckRet, RmiID_SetPetPvPDeckRet);
        }

        /// <summary>
        /// Array form of the deck reply, with the same errorCode and list.
        /// </summary>
        public bool SetPetPvPDeckRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode, List<int> petUIDLIst)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_SetPetPvPDeckRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Shared.DataMarshaler.Write(__msg, petUIDLIst);

            return RmiSend(remotes, rmiContext, __msg, RmiName_SetPetPvPDeckRet, RmiID_SetPetPvPDeckRet);
        }

        /// <summary>
        /// Battle notice with no errorCode. StraightWin and gainPoint are shorts and totalPoint is
        /// an int. These widths differ from NotifyGameResultRet, which sends values with the same
        /// names as ints, so each handler must read the widths of its own message. A short holds
        /// −32768 to 32767, so a gainPoint of 40000 cannot be passed here.
        /// </summary>
        public bool NotifyPetPvPBattleRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short StraightWin, short gainPoint, int totalPoint)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_NotifyPetPvPBattleRet;
            __msg.Write(__rmiID);
            // The two shorts are written at short width, followed by the int total.
            Nettention.Proud.Marshaler.Write(__msg, StraightWin);
            Nettention.Proud.Marshaler.Write(__msg, gainPoint);
            Nettention.Proud.Marshaler.Write(__msg, totalPoint);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_NotifyPetPvPBattleRet, RmiID_NotifyPetPvPBattleRet);
        }

        /// <summary>
        /// Array form of the battle notice, with the same short, short, int layout.
        /// </summary>
        public bool NotifyPetPvPBattleRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, short StraightWin, short gainPoint, int totalPoint)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_NotifyPetPvPBattleRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, StraightWin);
            Nettention.Proud.Marshaler.Write(__msg, gainPoint);
            Nettention.Proud.Marshaler.Write(__msg, totalPoint);

            return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyPetPvPBattleRet, RmiID_NotifyPetPvPBattleRet);
        }

        /// <summary>
        /// Sends a list of Shared.PetPvPRanking entries with no errorCode; the whole reply is that
        /// one list.
        /// </summary>
        public bool GetFriendPetRankingRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, List<Shared.PetPvPRanking > friendPetRanking)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_GetFriendPetRankingRet;
            __msg.Write(__rmiID);
            Shared.DataMarshaler.Write(__msg, friendPetRanking);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_GetFriendPetRankingRet, RmiID_GetFriendPetRankingRet);
        }

        /// <summary>
        /// Array form of the friend ranking reply, with the same single-list layout.
        /// </summary>
        public bool GetFriendPetRankingRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, List<Shared.PetPvPRanking > friendPetRanking)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_GetFriendPetRankingRet;
            __msg.Write(__rmiID);
            Shared.DataMarshaler.Write(__msg, friendPetRanking);

            return RmiSend(remotes, rmiContext, __msg, RmiName_GetFriendPetRankingRet, RmiID_GetFriendPetRankingRet);
        }

        /// <summary>
        /// Uses the same layout as the friend ranking reply under its own ID. The code writes
        /// whatever list it is given and does not check its length.
        /// </summary>
        public bool GetPetPvPFiftyRankingRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, List<Shared.PetPvPRanking > PetfiftyRanking)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_GetPetPvPFiftyRankingRet;
            __msg.Write(__rmiID);
            Shared.DataMarshaler.Write(__msg, PetfiftyRanking);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_GetPetPvPFiftyRankingRet, RmiID_GetPetPvPFiftyRankingRet);
        }

        /// <summary>
        /// Array form of the fifty-ranking reply, sending the same list to every listed host.
        /// </summary>
        public bool GetPetPvPFiftyRankingRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, List<Shared.PetPvPRanking > PetfiftyRanking)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_GetPetPvPFiftyRankingRet;
            __msg.Write(__rmiID);
            Shared.DataMarshaler.Write(__msg, PetfiftyRanking);

            return RmiSend(remotes, rmiContext, __msg, RmiName_GetPetPvPFiftyRankingRet, RmiID_GetPetPvPFiftyRankingRet);
        }

        /// <summary>
        /// The longest layout in the class: errorCode, the player's Shared.PetPvPRanking and List
        /// of Shared.DbPetData, then the opponent's ranking and list. The two ranking-and-list
        /// pairs have the same types, so the receiver can tell the my side from the tar side only
        /// by position.
        /// </summary>
        public bool StartPetPvPMatchingRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, Shared.PetPvPRanking myRanking, List<Shared.DbPetData > myPetEntryList, Shared.PetPvPRanking tarRanking, List<Shared.DbPetData > tarPetEntryList)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_StartPetPvPMatchingRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            // The my pair must be written before the tar pair. Writing tar first would still send
            // without error but would silently swap the two sides for the reader.
            Shared.DataMarshaler.Write(__msg, myRanking);
            Shared.DataMarshaler.Write(__msg, myPetEntryList);
            Shared.DataMarshaler.Write(__msg, tarRanking);
            Shared.DataMarshaler.Write(__msg, tarPetEntryList);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_StartPetPvPMatchingRet, RmiID_StartPetPvPMatchingRet);
        }

        /// <summary>
        /// Array form of the matching reply. It sends the same five fields in the same order, so
        /// every listed host receives both sides.
        /// </summary>
        public bool StartPetPvPMatchingRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int errorCode, Shared.PetPvPRanking myRanking, List<Shared.DbPetData > myPetEntryList, Shared.PetPvPRanking tarRanking, List<Shared.DbPetData > tarPetEntryList)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_StartPetPvPMatchingRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Shared.DataMarshaler.Write(__msg, myRanking);
            Shared.DataMarshaler.Write(__msg, myPetEntryList);
            Shared.DataMarshaler.Write(__msg, tarRanking);
            Shared.DataMarshaler.Write(__msg, tarPetEntryList);

            return RmiSend(remotes, rmiContext, __msg, RmiName_StartPetPvPMatchingRet, RmiID_StartPetPvPMatchingRet);
        }

        /// <summary>
        /// Carries no arguments: the message contains only the RmiID, so its arrival is the whole
        /// signal.
        /// </summary>
        public bool NotifyFinishGameRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_NotifyFinishGameRet;
            __msg.Write(__rmiID);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_NotifyFinishGameRet, RmiID_NotifyFinishGameRet);
        }

        /// <summary>
        /// Array form of the finish notice, which also contains only the ID.
        /// </summary>
        public bool NotifyFinishGameRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_NotifyFinishGameRet;
            __msg.Write(__rmiID);

            return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyFinishGameRet, RmiID_NotifyFinishGameRet);
        }

        /// <summary>
        /// Result notice with four ints in order: straightWin, gainPoint, totalPoint and
        /// petPvPResult. For example, the values (3, 25, 1200, 1) are written in that order, and
        /// the reader must take them back the same way.
        /// </summary>
        public bool NotifyGameResultRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int straightWin, int gainPoint, int totalPoint, int petPvPResult)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_NotifyGameResultRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, straightWin);
            Nettention.Proud.Marshaler.Write(__msg, gainPoint);
            Nettention.Proud.Marshaler.Write(__msg, totalPoint);
            // petPvPResult is written last, after the three point-related ints.
            Nettention.Proud.Marshaler.Write(__msg, petPvPResult);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_NotifyGameResultRet, RmiID_NotifyGameResultRet);
        }

        /// <summary>
        /// Array form of the result notice, with the same four ints.
        /// </summary>
        public bool NotifyGameResultRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int straightWin, int gainPoint, int totalPoint, int petPvPResult)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_NotifyGameResultRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, straightWin);
            Nettention.Proud.Marshaler.Write(__msg, gainPoint);
            Nettention.Proud.Marshaler.Write(__msg, totalPoint);
            Nettention.Proud.Marshaler.Write(__msg, petPvPResult);

            return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyGameResultRet, RmiID_NotifyGameResultRet);
        }

        /// <summary>
        /// Sends only totalSkillPoint as a short, with no errorCode. The value must fit in −32768
        /// to 32767.
        /// </summary>
        public bool ResetSkillRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short totalSkillPoint)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_ResetSkillRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, totalSkillPoint);

            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_ResetSkillRet, RmiID_ResetSkillRet);
        }

        /// <summary>
        /// Array form of the skill reset reply, with the same single short.
        /// </summary>
        public bool ResetSkillRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, short totalSkillPoint)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_ResetSkillRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, totalSkillPoint);

            return RmiSend(remotes, rmiContext, __msg, RmiName_ResetSkillRet, RmiID_ResetSkillRet);
        }

        /// <summary>
        /// Reply to learning skills. It sends errorCode followed by a List of Shared.LearnSkillInfo
        /// written with Shared.DataMarshaler.
        /// </summary>
        public bool LearnSkillRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, List<Shared.LearnSkillInfo > skillInfoList)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();

            Nettention.Proud.RmiID __rmiID = RmiID_LearnSkillRet;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, errorCode);
            Shared.DataMarshaler.Write(__msg, skillInfoList);

            // The single host is wrapped in a one-element array so the message goes through the
            // same RmiSend used by every other call.
            var __remote = new Nettention.Proud.HostID[1] {remote};
            return RmiSend(__remote, rmiContext, __msg, RmiName_LearnSkillRet, RmiID_LearnSkillRet);
        }
    }
}
