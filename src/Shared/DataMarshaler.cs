/*
 * Pairs a Write and a Read overload for each shared data type, and C# overload resolution on the
 * value's static type picks the encoder. Composite writers hand scalar fields to Message's
 * primitive writes and call back into this class for nested lists and objects. Each Read builds a
 * fresh value and returns false at the first field the message cannot supply, so callers must
 * check the result before using the value. The class keeps no state between calls. The only
 * contract is that each Write's field order and field types match its Read, and that both match
 * the peer's copy of this code.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

namespace Shared
{
    /// <summary>
    /// Writes and reads the shared data classes the RMI messages carry, field by field in declaration
    /// order, with the message's own primitive writes. Lists go as a count and then their items.
    /// DateTime goes as its ticks, since the message has no DateTime form. Client-side table
    /// references (Rec...) stay out of the message.
    /// </summary>
    public class DataMarshaler
    {
        /// <summary>
        /// A null list goes out as count 0 with no items, so the reader cannot tell null from empty
        /// and always gets an empty list back. For [3, 7] the message receives 2, 3, 7 as three int
        /// writes.
        /// </summary>
        public static void Write(Message msg, List<int> value)
        {
            // The count is written before the null check, so a null list still leaves a count for
            // the reader to consume.
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (int item in value) msg.Write(item);
        }

        /// <summary>
        /// Reads the count, then that many ints. On a false return the out list holds only the
        /// items read before the failure, so callers must not use it. A count of zero or below
        /// skips the loop and yields an empty list with true.
        /// </summary>
        public static bool Read(Message msg, out List<int> value)
        {
            // The list is created before any read, so the out parameter is assigned on every
            // return path as C# requires.
            value = new List<int>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                int item;
                if (!msg.Read(out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Same layout as the int list, but each item uses the long overload. The count says how
        /// many items follow, not their type, so the reader must use the matching long list read.
        /// </summary>
        public static void Write(Message msg, List<long> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (long item in value) msg.Write(item);
        }

        /// <summary>
        /// Mirror of the long list writer. The count itself is still an int and is read as one.
        /// </summary>
        public static bool Read(Message msg, out List<long> value)
        {
            value = new List<long>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                long item;
                if (!msg.Read(out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Each float goes through Message's float overload one item at a time. No rounding or
        /// conversion happens here.
        /// </summary>
        public static void Write(Message msg, List<float> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (float item in value) msg.Write(item);
        }

        /// <summary>
        /// Reads float items until the count is reached or a read fails. An interrupted read
        /// returns false along with the partial list.
        /// </summary>
        public static bool Read(Message msg, out List<float> value)
        {
            value = new List<float>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                float item;
                if (!msg.Read(out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Each bool is written separately, so eight flags cost one count plus eight bool writes.
        /// Nothing here packs them into bits.
        /// </summary>
        public static void Write(Message msg, List<bool> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (bool item in value) msg.Write(item);
        }

        /// <summary>
        /// Reads the bools back one by one in the writer's order. The first failed read ends the
        /// loop with false.
        /// </summary>
        public static bool Read(Message msg, out List<bool> value)
        {
            value = new List<bool>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                bool item;
                if (!msg.Read(out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Only a null list is turned into count 0 here. Each string item is handed to
        /// Message.Write as it stands.
        /// </summary>
        public static void Write(Message msg, List<string> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (string item in value) msg.Write(item);
        }

        /// <summary>
        /// Strings come back in the order they were written, each through the string overload that
        /// matches the writer.
        /// </summary>
        public static bool Read(Message msg, out List<string> value)
        {
            value = new List<string>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                string item;
                if (!msg.Read(out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// A vector takes three float writes in x, y, z order and no count, since its size never
        /// varies.
        /// </summary>
        public static void Write(Message msg, Vector3 value)
        {
            msg.Write(value.x);
            msg.Write(value.y);
            msg.Write(value.z);
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first failed read, so on false the later components
        /// keep 0. For a message holding only x and y, the result is (x, y, 0) with false.
        /// </summary>
        public static bool Read(Message msg, out Vector3 value)
        {
            float x = 0f, y = 0f, z = 0f;
            bool ok = msg.Read(out x) && msg.Read(out y) && msg.Read(out z);
            // The vector is built even when a read failed, so the out parameter is assigned on
            // both outcomes.
            value = new Vector3(x, y, z);
            return ok;
        }

        /// <summary>
        /// Each item goes through the Vector3 writer above, so n vectors cost one int count plus 3n
        /// floats. Two vectors, for example, take seven writes.
        /// </summary>
        public static void Write(Message msg, List<Vector3> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (Vector3 item in value) Write(msg, item);
        }

        /// <summary>
        /// Items are read through the Vector3 reader above. One vector cut short makes the whole
        /// list read return false.
        /// </summary>
        public static bool Read(Message msg, out List<Vector3> value)
        {
            value = new List<Vector3>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                Vector3 item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// CharUID, SkillTID and EquipPos go out in this order. The Read below expects exactly this
        /// order, so any reorder or field type change must be made there and on the peer as well.
        /// </summary>
        public static void Write(Message msg, ActiveSkillInfo value)
        {
            msg.Write(value.CharUID);
            msg.Write(value.SkillTID);
            msg.Write(value.EquipPos);
        }

        /// <summary>
        /// Each field is read straight into the new value through out. A failure returns before the
        /// later fields are read, and they keep what the constructor gave them.
        /// </summary>
        public static bool Read(Message msg, out ActiveSkillInfo value)
        {
            value = new ActiveSkillInfo();
            if (!msg.Read(out value.CharUID)) return false;
            if (!msg.Read(out value.SkillTID)) return false;
            if (!msg.Read(out value.EquipPos)) return false;
            return true;
        }

        /// <summary>
        /// Each item is written by the ActiveSkillInfo writer above, so a list of n entries is one
        /// count followed by 3n field writes.
        /// </summary>
        public static void Write(Message msg, List<ActiveSkillInfo> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (ActiveSkillInfo item in value) Write(msg, item);
        }

        /// <summary>
        /// Item reads go through the ActiveSkillInfo reader. A single short item fails the list,
        /// and the items already added stay in the out list.
        /// </summary>
        public static bool Read(Message msg, out List<ActiveSkillInfo> value)
        {
            value = new List<ActiveSkillInfo>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                ActiveSkillInfo item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// lastAttendanceDate is sent as its Ticks, a long of 100-nanosecond units, placed between
        /// eventGroup and totalAttendanceDay.
        /// </summary>
        public static void Write(Message msg, AttendanceEventProgress value)
        {
            msg.Write(value.eventGroup);
            msg.Write(value.lastAttendanceDate.Ticks);
            msg.Write(value.totalAttendanceDay);
        }

        /// <summary>
        /// The reader must rebuild the date from a long at the same position the writer put it, or
        /// totalAttendanceDay is read from the wrong place.
        /// </summary>
        public static bool Read(Message msg, out AttendanceEventProgress value)
        {
            value = new AttendanceEventProgress();
            if (!msg.Read(out value.eventGroup)) return false;
            // A DateTime field cannot be the out target of a long read, so the ticks land in a
            // local first.
            long lastAttendanceDateTicks;
            if (!msg.Read(out lastAttendanceDateTicks)) return false;
            // new DateTime(ticks) gives Kind Unspecified, so a UTC time written here reads back
            // with the same clock value but without the UTC mark. A tick count outside DateTime's
            // range makes the constructor throw instead of returning false.
            value.lastAttendanceDate = new DateTime(lastAttendanceDateTicks);
            if (!msg.Read(out value.totalAttendanceDay)) return false;
            return true;
        }

        /// <summary>
        /// Each attendance entry is one eventGroup, one tick long and one day count, written
        /// through the single-value writer.
        /// </summary>
        public static void Write(Message msg, List<AttendanceEventProgress> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (AttendanceEventProgress item in value) Write(msg, item);
        }

        /// <summary>
        /// Items are read through the AttendanceEventProgress reader, so each item's tick-to-date
        /// conversion applies.
        /// </summary>
        public static bool Read(Message msg, out List<AttendanceEventProgress> value)
        {
            value = new List<AttendanceEventProgress>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                AttendanceEventProgress item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// MissionClearedList is written by the list overload that matches its type. Its own count
        /// and items therefore sit inline right after IsGetAllCleared.
        /// </summary>
        public static void Write(Message msg, BookMissionCleared value)
        {
            msg.Write(value.BookDetailTID);
            msg.Write(value.IsGetAllCleared);
            Write(msg, value.MissionClearedList);
        }

        /// <summary>
        /// The nested list read must succeed for the whole value to count as read. Its count comes
        /// right after IsGetAllCleared, with no separator.
        /// </summary>
        public static bool Read(Message msg, out BookMissionCleared value)
        {
            value = new BookMissionCleared();
            if (!msg.Read(out value.BookDetailTID)) return false;
            if (!msg.Read(out value.IsGetAllCleared)) return false;
            if (!Read(msg, out value.MissionClearedList)) return false;
            return true;
        }

        /// <summary>
        /// Two fields, CharUID then SkillTID, with no count or tag in between.
        /// </summary>
        public static void Write(Message msg, BuyDungeonBuff value)
        {
            msg.Write(value.CharUID);
            msg.Write(value.SkillTID);
        }

        /// <summary>
        /// Both fields must be present. A message holding only CharUID gives false, with SkillTID
        /// left as constructed.
        /// </summary>
        public static bool Read(Message msg, out BuyDungeonBuff value)
        {
            value = new BuyDungeonBuff();
            if (!msg.Read(out value.CharUID)) return false;
            if (!msg.Read(out value.SkillTID)) return false;
            return true;
        }

        /// <summary>
        /// A null list is written as count 0, so the reader sees no dungeon buffs rather than null.
        /// </summary>
        public static void Write(Message msg, List<BuyDungeonBuff> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (BuyDungeonBuff item in value) Write(msg, item);
        }

        /// <summary>
        /// Reads the buff count, then one CharUID and SkillTID pair per item.
        /// </summary>
        public static bool Read(Message msg, out List<BuyDungeonBuff> value)
        {
            value = new List<BuyDungeonBuff>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                BuyDungeonBuff item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Sixteen fields go out in this order with no count or tags, so the reader depends on
        /// position alone. A new field has to be added at the same place in Read and on the peer.
        /// </summary>
        public static void Write(Message msg, CharacterData value)
        {
            msg.Write(value.AccountUID);
            msg.Write(value.CharUID);
            msg.Write(value.Nickname);
            msg.Write(value.Level);
            msg.Write(value.JobClass);
            msg.Write(value.Ranking);
            msg.Write(value.TotalPoint);
            msg.Write(value.Win);
            msg.Write(value.Lose);
            msg.Write(value.ConsecutiveWin);
            msg.Write(value.PercentRanking);
            msg.Write(value.ParticipateCnt);
            msg.Write(value.PetTID);
            msg.Write(value.PetLevel);
            msg.Write(value.LastClearedBookDetailTID);
            msg.Write(value.LastClearedRaidTID);
        }

        /// <summary>
        /// Reads the sixteen fields back in the writer's order. A message that ends after Win, for
        /// example, returns false with Lose and every later field unread.
        /// </summary>
        public static bool Read(Message msg, out CharacterData value)
        {
            value = new CharacterData();
            if (!msg.Read(out value.AccountUID)) return false;
            if (!msg.Read(out value.CharUID)) return false;
            if (!msg.Read(out value.Nickname)) return false;
            if (!msg.Read(out value.Level)) return false;
            if (!msg.Read(out value.JobClass)) return false;
            if (!msg.Read(out value.Ranking)) return false;
            if (!msg.Read(out value.TotalPoint)) return false;
            if (!msg.Read(out value.Win)) return false;
            if (!msg.Read(out value.Lose)) return false;
            if (!msg.Read(out value.ConsecutiveWin)) return false;
            if (!msg.Read(out value.PercentRanking)) return false;
            if (!msg.Read(out value.ParticipateCnt)) return false;
            if (!msg.Read(out value.PetTID)) return false;
            if (!msg.Read(out value.PetLevel)) return false;
            if (!msg.Read(out value.LastClearedBookDetailTID)) return false;
            if (!msg.Read(out value.LastClearedRaidTID)) return false;
            return true;
        }

        /// <summary>
        /// Each CharacterData is written in full, so a list of n characters is one count plus 16n
        /// field writes.
        /// </summary>
        public static void Write(Message msg, List<CharacterData> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (CharacterData item in value) Write(msg, item);
        }

        /// <summary>
        /// Item reads go through the CharacterData reader. A failure inside any item ends the whole
        /// list with false.
        /// </summary>
        public static bool Read(Message msg, out List<CharacterData> value)
        {
            value = new List<CharacterData>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                CharacterData item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Unlike CharacterData, NickName comes second and CharUID fourth here, so the two types
        /// cannot be read with each other's reader.
        /// </summary>
        public static void Write(Message msg, CharacterInfo value)
        {
            msg.Write(value.AccountUID);
            msg.Write(value.NickName);
            msg.Write(value.Class);
            msg.Write(value.CharUID);
            msg.Write(value.Level);
            msg.Write(value.Exp);
            msg.Write(value.IsSelected);
            msg.Write(value.SkillPoint);
            msg.Write(value.BuySkillPoint);
            // LastClearTimeDailyDungeon is the last field and goes as ticks. The nine fields
            // before it use their own write overloads.
            msg.Write(value.LastClearTimeDailyDungeon.Ticks);
        }

        /// <summary>
        /// Reads the nine plain fields in writer order, then turns the trailing long back into a
        /// DateTime.
        /// </summary>
        public static bool Read(Message msg, out CharacterInfo value)
        {
            value = new CharacterInfo();
            if (!msg.Read(out value.AccountUID)) return false;
            if (!msg.Read(out value.NickName)) return false;
            if (!msg.Read(out value.Class)) return false;
            if (!msg.Read(out value.CharUID)) return false;
            if (!msg.Read(out value.Level)) return false;
            if (!msg.Read(out value.Exp)) return false;
            if (!msg.Read(out value.IsSelected)) return false;
            if (!msg.Read(out value.SkillPoint)) return false;
            if (!msg.Read(out value.BuySkillPoint)) return false;
            // The ticks go through a local because the DateTime field cannot be the out target of
            // a long read. The rebuilt value has Kind Unspecified.
            long LastClearTimeDailyDungeonTicks;
            if (!msg.Read(out LastClearTimeDailyDungeonTicks)) return false;
            value.LastClearTimeDailyDungeon = new DateTime(LastClearTimeDailyDungeonTicks);
            return true;
        }

        /// <summary>
        /// SendTime is passed to Message.Write directly, with no Ticks conversion, and TID and
        /// Grade sit between Msg and SendTime.
        /// </summary>
        public static void Write(Message msg, ChattingMsg value)
        {
            msg.Write(value.ChattingType);
            msg.Write(value.SenderName);
            msg.Write(value.ReceiverName);
            msg.Write(value.GuildName);
            msg.Write(value.Msg);
            msg.Write(value.TID);
            msg.Write(value.Grade);
            msg.Write(value.SendTime);
        }

        /// <summary>
        /// Reads the eight chat fields in writer order. SenderName, ReceiverName and GuildName keep
        /// the positions they were written in.
        /// </summary>
        public static bool Read(Message msg, out ChattingMsg value)
        {
            value = new ChattingMsg();
            if (!msg.Read(out value.ChattingType)) return false;
            if (!msg.Read(out value.SenderName)) return false;
            if (!msg.Read(out value.ReceiverName)) return false;
            if (!msg.Read(out value.GuildName)) return false;
            if (!msg.Read(out value.Msg)) return false;
            if (!msg.Read(out value.TID)) return false;
            if (!msg.Read(out value.Grade)) return false;
            if (!msg.Read(out value.SendTime)) return false;
            return true;
        }

        /// <summary>
        /// A chat list is one count followed by each message's eight fields.
        /// </summary>
        public static void Write(Message msg, List<ChattingMsg> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (ChattingMsg item in value) Write(msg, item);
        }

        /// <summary>
        /// Item reads go through the ChattingMsg reader, and the first short message ends the list
        /// with false.
        /// </summary>
        public static bool Read(Message msg, out List<ChattingMsg> value)
        {
            value = new List<ChattingMsg>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                ChattingMsg item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Two fields: itemUID then itemCount.
        /// </summary>
        public static void Write(Message msg, CommodityItem value)
        {
            msg.Write(value.itemUID);
            msg.Write(value.itemCount);
        }

        /// <summary>
        /// The value is returned partly filled when itemCount is missing, so the result must be
        /// checked first.
        /// </summary>
        public static bool Read(Message msg, out CommodityItem value)
        {
            value = new CommodityItem();
            if (!msg.Read(out value.itemUID)) return false;
            if (!msg.Read(out value.itemCount)) return false;
            return true;
        }

        /// <summary>
        /// A list of n commodity items is one count plus 2n field writes.
        /// </summary>
        public static void Write(Message msg, List<CommodityItem> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (CommodityItem item in value) Write(msg, item);
        }

        /// <summary>
        /// Reads the count, then one itemUID and itemCount pair per item.
        /// </summary>
        public static bool Read(Message msg, out List<CommodityItem> value)
        {
            value = new List<CommodityItem>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                CommodityItem item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// ServerType is cast to int for the write, so the enum travels as its numeric value. The
        /// other five fields use their own overloads.
        /// </summary>
        public static void Write(Message msg, ConnectionInfo value)
        {
            msg.Write(value.RemoteId);
            msg.Write(value.ServerIP);
            msg.Write(value.CurUserCount);
            msg.Write(value.OwnRedisChannel);
            msg.Write(value.GameServerState);
            // The int cast fixes the wire size of the enum at an int, whatever its underlying
            // type.
            msg.Write((int)value.ServerType);
        }

        /// <summary>
        /// Reads the five plain fields, then the server type as an int.
        /// </summary>
        public static bool Read(Message msg, out ConnectionInfo value)
        {
            value = new ConnectionInfo();
            if (!msg.Read(out value.RemoteId)) return false;
            if (!msg.Read(out value.ServerIP)) return false;
            if (!msg.Read(out value.CurUserCount)) return false;
            if (!msg.Read(out value.OwnRedisChannel)) return false;
            if (!msg.Read(out value.GameServerState)) return false;
            // An enum field cannot be the out target of an int read, so the number goes into a
            // local and is cast afterwards.
            int ServerType;
            if (!msg.Read(out ServerType)) return false;
            // A C# enum cast does not check its value, so a number with no named
            // eRegisterServerType member still reads back without error.
            value.ServerType = (eRegisterServerType)ServerType;
            return true;
        }

        /// <summary>
        /// Each connection is written through the ConnectionInfo writer, including its int-cast
        /// server type.
        /// </summary>
        public static void Write(Message msg, List<ConnectionInfo> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (ConnectionInfo item in value) Write(msg, item);
        }

        /// <summary>
        /// Item reads go through the ConnectionInfo reader, and a failure in any item ends the list
        /// with false.
        /// </summary>
        public static bool Read(Message msg, out List<ConnectionInfo> value)
        {
            value = new List<ConnectionInfo>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                ConnectionInfo item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Thirteen fields in fixed order. Socket1 and Socket2 are sent whatever SocketCnt holds,
        /// so both always take up space in the message.
        /// </summary>
        public static void Write(Message msg, DbPetData value)
        {
            msg.Write(value.CharUID);
            msg.Write(value.PetUID);
            msg.Write(value.PetTID);
            msg.Write(value.Type);
            msg.Write(value.DetailTID);
            msg.Write(value.Level);
            msg.Write(value.LevelTID);
            msg.Write(value.CurExp);
            msg.Write(value.EquipPos);
            msg.Write(value.SocketCnt);
            msg.Write(value.Socket1);
            msg.Write(value.Socket2);
            msg.Write(value.Strengthen);
        }

        /// <summary>
        /// Reads the thirteen pet fields in writer order. A failure at Socket1 leaves Socket2 and
        /// Strengthen unread.
        /// </summary>
        public static bool Read(Message msg, out DbPetData value)
        {
            value = new DbPetData();
            if (!msg.Read(out value.CharUID)) return false;
            if (!msg.Read(out value.PetUID)) return false;
            if (!msg.Read(out value.PetTID)) return false;
            if (!msg.Read(out value.Type)) return false;
            if (!msg.Read(out value.DetailTID)) return false;
            if (!msg.Read(out value.Level)) return false;
            if (!msg.Read(out value.LevelTID)) return false;
            if (!msg.Read(out value.CurExp)) return false;
            if (!msg.Read(out value.EquipPos)) return false;
            if (!msg.Read(out value.SocketCnt)) return false;
            if (!msg.Read(out value.Socket1)) return false;
            if (!msg.Read(out value.Socket2)) return false;
            if (!msg.Read(out value.Strengthen)) return false;
            return true;
        }

        /// <summary>
        /// A pet list of n entries is one count followed by 13n field writes.
        /// </summary>
        public static void Write(Message msg, List<DbPetData> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (DbPetData item in value) Write(msg, item);
        }

        /// <summary>
        /// Each pet is read through the DbPetData reader, and the list stops with false at the
        /// first short pet.
        /// </summary>
        public static bool Read(Message msg, out List<DbPetData> value)
        {
            value = new List<DbPetData>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                DbPetData item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Three scalar fields come first, then three nested values through this class's own
        /// overloads. EquipItemList and CostumeItemList each carry their own count, and
        /// CharDisplayInfo is written by whichever overload matches its type.
        /// </summary>
        public static void Write(Message msg, DisplayCharInfo value)
        {
            msg.Write(value.IsBot);
            msg.Write(value.PvPTeam);
            msg.Write(value.PvPSlot);
            Write(msg, value.EquipItemList);
            Write(msg, value.CostumeItemList);
            Write(msg, value.CharDisplayInfo);
        }

        /// <summary>
        /// The three nested reads follow the scalars in writer order. If the equip list fails, the
        /// costume list and CharDisplayInfo stay unread.
        /// </summary>
        public static bool Read(Message msg, out DisplayCharInfo value)
        {
            value = new DisplayCharInfo();
            if (!msg.Read(out value.IsBot)) return false;
            if (!msg.Read(out value.PvPTeam)) return false;
            if (!msg.Read(out value.PvPSlot)) return false;
            if (!Read(msg, out value.EquipItemList)) return false;
            if (!Read(msg, out value.CostumeItemList)) return false;
            if (!Read(msg, out value.CharDisplayInfo)) return false;
            return true;
        }

        /// <summary>
        /// Each entry brings its nested lists along, so a list of DisplayCharInfo holds several
        /// counts in a row.
        /// </summary>
        public static void Write(Message msg, List<DisplayCharInfo> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (DisplayCharInfo item in value) Write(msg, item);
        }

        /// <summary>
        /// Item reads go through the DisplayCharInfo reader, so a fault in any nested list of any
        /// item fails the whole list.
        /// </summary>
        public static bool Read(Message msg, out List<DisplayCharInfo> value)
        {
            value = new List<DisplayCharInfo>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                DisplayCharInfo item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Two fields: PetTID then PetLv.
        /// </summary>
        public static void Write(Message msg, DisplayPetInfo value)
        {
            msg.Write(value.PetTID);
            msg.Write(value.PetLv);
        }

        /// <summary>
        /// Reads PetTID, then PetLv, into a fresh value.
        /// </summary>
        public static bool Read(Message msg, out DisplayPetInfo value)
        {
            value = new DisplayPetInfo();
            if (!msg.Read(out value.PetTID)) return false;
            if (!msg.Read(out value.PetLv)) return false;
            return true;
        }

        /// <summary>
        /// A pet display list of n entries is one count plus 2n field writes.
        /// </summary>
        public static void Write(Message msg, List<DisplayPetInfo> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (DisplayPetInfo item in value) Write(msg, item);
        }

        /// <summary>
        /// Each item is read through the DisplayPetInfo reader.
        /// </summary>
        public static bool Read(Message msg, out List<DisplayPetInfo> value)
        {
            value = new List<DisplayPetInfo>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                DisplayPetInfo item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// The nested CharInfo is written first through its own overload, so the friend's online
        /// flag and times follow the whole of it.
        /// </summary>
        public static void Write(Message msg, FriendData value)
        {
            Write(msg, value.CharInfo);
            msg.Write(value.IsOnline);
            msg.Write(value.LatelyConnTime);
            msg.Write(value.RecvFriendPointTime);
        }

        /// <summary>
        /// CharInfo must be read in full before IsOnline. A short CharInfo returns false before any
        /// friend field is read.
        /// </summary>
        public static bool Read(Message msg, out FriendData value)
        {
            value = new FriendData();
            if (!Read(msg, out value.CharInfo)) return false;
            if (!msg.Read(out value.IsOnline)) return false;
            if (!msg.Read(out value.LatelyConnTime)) return false;
            if (!msg.Read(out value.RecvFriendPointTime)) return false;
            return true;
        }

        /// <summary>
        /// Each friend is written through the FriendData writer, nested CharInfo included.
        /// </summary>
        public static void Write(Message msg, List<FriendData> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (FriendData item in value) Write(msg, item);
        }

        /// <summary>
        /// Item reads go through the FriendData reader, and the first failure ends the list.
        /// </summary>
        public static bool Read(Message msg, out List<FriendData> value)
        {
            value = new List<FriendData>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                FriendData item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Four fields: OutputType, Value, RouletteType, then BonusCount.
        /// </summary>
        public static void Write(Message msg, GambleItemOutput value)
        {
            msg.Write(value.OutputType);
            msg.Write(value.Value);
            msg.Write(value.RouletteType);
            msg.Write(value.BonusCount);
        }

        /// <summary>
        /// Reads the four fields in writer order into a fresh value.
        /// </summary>
        public static bool Read(Message msg, out GambleItemOutput value)
        {
            value = new GambleItemOutput();
            if (!msg.Read(out value.OutputType)) return false;
            if (!msg.Read(out value.Value)) return false;
            if (!msg.Read(out value.RouletteType)) return false;
            if (!msg.Read(out value.BonusCount)) return false;
            return true;
        }

        /// <summary>
        /// A list of n gamble outputs is one count plus 4n field writes.
        /// </summary>
        public static void Write(Message msg, List<GambleItemOutput> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (GambleItemOutput item in value) Write(msg, item);
        }

        /// <summary>
        /// Each output is read through the GambleItemOutput reader.
        /// </summary>
        public static bool Read(Message msg, out List<GambleItemOutput> value)
        {
            value = new List<GambleItemOutput>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                GambleItemOutput item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Five scalars come first, then three lists, each led by its own count. For a guild with 2
        /// members, 0 waiting and 1 notice, the list part reads 2, member, member, 0, 1, notice.
        /// </summary>
        public static void Write(Message msg, GuildInfo value)
        {
            msg.Write(value.LeaderAccountUID);
            msg.Write(value.EmblemIndex);
            msg.Write(value.GuildPoint);
            msg.Write(value.Ranking);
            msg.Write(value.GuildName);
            Write(msg, value.MemberList);
            Write(msg, value.WaitMemberList);
            Write(msg, value.GuildNotifyList);
        }

        /// <summary>
        /// The three lists are read in the order MemberList, WaitMemberList, GuildNotifyList. A
        /// failure in the first leaves the other two unread.
        /// </summary>
        public static bool Read(Message msg, out GuildInfo value)
        {
            value = new GuildInfo();
            if (!msg.Read(out value.LeaderAccountUID)) return false;
            if (!msg.Read(out value.EmblemIndex)) return false;
            if (!msg.Read(out value.GuildPoint)) return false;
            if (!msg.Read(out value.Ranking)) return false;
            if (!msg.Read(out value.GuildName)) return false;
            if (!Read(msg, out value.MemberList)) return false;
            if (!Read(msg, out value.WaitMemberList)) return false;
            if (!Read(msg, out value.GuildNotifyList)) return false;
            return true;
        }

        /// <summary>
        /// Each guild is written in full, member lists included, so one entry can be long.
        /// </summary>
        public static void Write(Message msg, List<GuildInfo> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (GuildInfo item in value) Write(msg, item);
        }

        /// <summary>
        /// Each guild is read through the GuildInfo reader.
        /// </summary>
        public static bool Read(Message msg, out List<GuildInfo> value)
        {
            value = new List<GuildInfo>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                GuildInfo item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Nickname comes last, after the other twelve fields. LatelyConnTime and
        /// RequireJoindGuildTick are passed to the message as they are.
        /// </summary>
        public static void Write(Message msg, GuildMemberInfo value)
        {
            msg.Write(value.AccountUID);
            msg.Write(value.CharUID);
            msg.Write(value.Level);
            msg.Write(value.Class);
            msg.Write(value.GuildContributePoint);
            msg.Write(value.PetTID);
            msg.Write(value.PetLevel);
            msg.Write(value.IsOnline);
            msg.Write(value.LatelyConnTime);
            msg.Write(value.RequireJoindGuildTick);
            msg.Write(value.LastClearedBookDetailTID);
            msg.Write(value.LastClearedRaidTID);
            msg.Write(value.Nickname);
        }

        /// <summary>
        /// Reads the thirteen member fields in writer order. A message that ends before Nickname
        /// returns false with only the name missing.
        /// </summary>
        public static bool Read(Message msg, out GuildMemberInfo value)
        {
            value = new GuildMemberInfo();
            if (!msg.Read(out value.AccountUID)) return false;
            if (!msg.Read(out value.CharUID)) return false;
            if (!msg.Read(out value.Level)) return false;
            if (!msg.Read(out value.Class)) return false;
            if (!msg.Read(out value.GuildContributePoint)) return false;
            if (!msg.Read(out value.PetTID)) return false;
            if (!msg.Read(out value.PetLevel)) return false;
            if (!msg.Read(out value.IsOnline)) return false;
            if (!msg.Read(out value.LatelyConnTime)) return false;
            if (!msg.Read(out value.RequireJoindGuildTick)) return false;
            if (!msg.Read(out value.LastClearedBookDetailTID)) return false;
            if (!msg.Read(out value.LastClearedRaidTID)) return false;
            if (!msg.Read(out value.Nickname)) return false;
            return true;
        }

        /// <summary>
        /// A member list is one count followed by each member's thirteen fields.
        /// </summary>
        public static void Write(Message msg, List<GuildMemberInfo> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (GuildMemberInfo item in value) Write(msg, item);
        }

        /// <summary>
        /// Each member is read through the GuildMemberInfo reader.
        /// </summary>
        public static bool Read(Message msg, out List<GuildMemberInfo> value)
        {
            value = new List<GuildMemberInfo>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                GuildMemberInfo item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Thirteen fields in fixed order, main pet before sub pet. The list writer below keeps the
        /// caller's order, and nothing here sorts by Ranking or Score.
        /// </summary>
        public static void Write(Message msg, InfiniteRankInfo value)
        {
            msg.Write(value.TowerType);
            msg.Write(value.AccountUID);
            msg.Write(value.JobClass);
            msg.Write(value.Level);
            msg.Write(value.MainPetTID);
            msg.Write(value.MainPetLv);
            msg.Write(value.SubPetTID);
            msg.Write(value.SubPetLv);
            msg.Write(value.Stage);
            msg.Write(value.TotalMilliSeconds);
            msg.Write(value.Score);
            msg.Write(value.Ranking);
            msg.Write(value.Nickname);
        }

        /// <summary>
        /// Reads the thirteen rank fields in writer order, with Nickname last.
        /// </summary>
        public static bool Read(Message msg, out InfiniteRankInfo value)
        {
            value = new InfiniteRankInfo();
            if (!msg.Read(out value.TowerType)) return false;
            if (!msg.Read(out value.AccountUID)) return false;
            if (!msg.Read(out value.JobClass)) return false;
            if (!msg.Read(out value.Level)) return false;
            if (!msg.Read(out value.MainPetTID)) return false;
            if (!msg.Read(out value.MainPetLv)) return false;
            if (!msg.Read(out value.SubPetTID)) return false;
            if (!msg.Read(out value.SubPetLv)) return false;
            if (!msg.Read(out value.Stage)) return false;
            if (!msg.Read(out value.TotalMilliSeconds)) return false;
            if (!msg.Read(out value.Score)) return false;
            if (!msg.Read(out value.Ranking)) return false;
            if (!msg.Read(out value.Nickname)) return false;
            return true;
        }

        /// <summary>
        /// Entries go out in list order, so any rank order the caller built survives the trip.
        /// </summary>
        public static void Write(Message msg, List<InfiniteRankInfo> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (InfiniteRankInfo item in value) Write(msg, item);
        }

        /// <summary>
        /// Entries are read back in the order written, through the InfiniteRankInfo reader.
        /// </summary>
        public static bool Read(Message msg, out List<InfiniteRankInfo> value)
        {
            value = new List<InfiniteRankInfo>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                InfiniteRankInfo item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// All fourteen fields are sent for every item, including both sockets and all three
        /// options, whatever HoleCnt holds.
        /// </summary>
        public static void Write(Message msg, ItemInfo value)
        {
            msg.Write(value.AccountUID);
            msg.Write(value.CharUID);
            msg.Write(value.ItemUID);
            msg.Write(value.ItemTID);
            msg.Write(value.EquipPos);
            msg.Write(value.Stack);
            msg.Write(value.ItemLv);
            msg.Write(value.CurExp);
            msg.Write(value.HoleCnt);
            msg.Write(value.Socket1);
            msg.Write(value.Socket2);
            msg.Write(value.Option1);
            msg.Write(value.Option2);
            msg.Write(value.Option3);
        }

        /// <summary>
        /// Reads the fourteen item fields in writer order. A message that ends inside the options
        /// returns false with the later options unread.
        /// </summary>
        public static bool Read(Message msg, out ItemInfo value)
        {
            value = new ItemInfo();
            if (!msg.Read(out value.AccountUID)) return false;
            if (!msg.Read(out value.CharUID)) return false;
            if (!msg.Read(out value.ItemUID)) return false;
            if (!msg.Read(out value.ItemTID)) return false;
            if (!msg.Read(out value.EquipPos)) return false;
            if (!msg.Read(out value.Stack)) return false;
            if (!msg.Read(out value.ItemLv)) return false;
            if (!msg.Read(out value.CurExp)) return false;
            if (!msg.Read(out value.HoleCnt)) return false;
            if (!msg.Read(out value.Socket1)) return false;
            if (!msg.Read(out value.Socket2)) return false;
            if (!msg.Read(out value.Option1)) return false;
            if (!msg.Read(out value.Option2)) return false;
            if (!msg.Read(out value.Option3)) return false;
            return true;
        }

        /// <summary>
        /// An item list of n entries is one count plus 14n field writes.
        /// </summary>
        public static void Write(Message msg, List<ItemInfo> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (ItemInfo item in value) Write(msg, item);
        }

        /// <summary>
        /// Each item is read through the ItemInfo reader, and the first short item ends the list.
        /// </summary>
        public static bool Read(Message msg, out List<ItemInfo> value)
        {
            value = new List<ItemInfo>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                ItemInfo item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Two fields, SkillTID then EquipPos. Unlike ActiveSkillInfo and PassiveSkillInfo, there
        /// is no CharUID.
        /// </summary>
        public static void Write(Message msg, LearnSkillInfo value)
        {
            msg.Write(value.SkillTID);
            msg.Write(value.EquipPos);
        }

        /// <summary>
        /// Reads SkillTID, then EquipPos.
        /// </summary>
        public static bool Read(Message msg, out LearnSkillInfo value)
        {
            value = new LearnSkillInfo();
            if (!msg.Read(out value.SkillTID)) return false;
            if (!msg.Read(out value.EquipPos)) return false;
            return true;
        }

        /// <summary>
        /// A learned-skill list of n entries is one count plus 2n field writes.
        /// </summary>
        public static void Write(Message msg, List<LearnSkillInfo> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (LearnSkillInfo item in value) Write(msg, item);
        }

        /// <summary>
        /// Each entry is read through the LearnSkillInfo reader.
        /// </summary>
        public static bool Read(Message msg, out List<LearnSkillInfo> value)
        {
            value = new List<LearnSkillInfo>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                LearnSkillInfo item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// SendTime and ExpireTime go as ticks, in that order, between IsNew and MailType.
        /// </summary>
        public static void Write(Message msg, MailInfo value)
        {
            msg.Write(value.MailUID);
            msg.Write(value.SenderName);
            msg.Write(value.ItemType);
            msg.Write(value.ItemTableId);
            msg.Write(value.Comment);
            msg.Write(value.IsNew);
            msg.Write(value.SendTime.Ticks);
            msg.Write(value.ExpireTime.Ticks);
            msg.Write(value.MailType);
        }

        /// <summary>
        /// Reads the six fields before the dates, then both dates, then MailType, in the writer's
        /// order.
        /// </summary>
        public static bool Read(Message msg, out MailInfo value)
        {
            value = new MailInfo();
            if (!msg.Read(out value.MailUID)) return false;
            if (!msg.Read(out value.SenderName)) return false;
            if (!msg.Read(out value.ItemType)) return false;
            if (!msg.Read(out value.ItemTableId)) return false;
            if (!msg.Read(out value.Comment)) return false;
            if (!msg.Read(out value.IsNew)) return false;
            // Each date uses its own local because a DateTime field cannot be the out target of a
            // long read. Both come back with Kind Unspecified.
            long SendTimeTicks;
            if (!msg.Read(out SendTimeTicks)) return false;
            value.SendTime = new DateTime(SendTimeTicks);
            long ExpireTimeTicks;
            if (!msg.Read(out ExpireTimeTicks)) return false;
            value.ExpireTime = new DateTime(ExpireTimeTicks);
            if (!msg.Read(out value.MailType)) return false;
            return true;
        }

        /// <summary>
        /// Each mail is written through the MailInfo writer, both tick fields included.
        /// </summary>
        public static void Write(Message msg, List<MailInfo> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (MailInfo item in value) Write(msg, item);
        }

        /// <summary>
        /// Each mail is read through the MailInfo reader, and the first short mail ends the list.
        /// </summary>
        public static bool Read(Message msg, out List<MailInfo> value)
        {
            value = new List<MailInfo>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                MailInfo item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Three fields: MissionTID, IsGetPresent, then Count.
        /// </summary>
        public static void Write(Message msg, MissionClearedData value)
        {
            msg.Write(value.MissionTID);
            msg.Write(value.IsGetPresent);
            msg.Write(value.Count);
        }

        /// <summary>
        /// Reads the three mission fields in writer order.
        /// </summary>
        public static bool Read(Message msg, out MissionClearedData value)
        {
            value = new MissionClearedData();
            if (!msg.Read(out value.MissionTID)) return false;
            if (!msg.Read(out value.IsGetPresent)) return false;
            if (!msg.Read(out value.Count)) return false;
            return true;
        }

        /// <summary>
        /// The count written first is the list's size, not the Count field of any item.
        /// </summary>
        public static void Write(Message msg, List<MissionClearedData> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (MissionClearedData item in value) Write(msg, item);
        }

        /// <summary>
        /// Each entry is read through the MissionClearedData reader.
        /// </summary>
        public static bool Read(Message msg, out List<MissionClearedData> value)
        {
            value = new List<MissionClearedData>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                MissionClearedData item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Field order matches ActiveSkillInfo. Each type keeps its own overload, and the compiler
        /// picks between them by static type.
        /// </summary>
        public static void Write(Message msg, PassiveSkillInfo value)
        {
            msg.Write(value.CharUID);
            msg.Write(value.SkillTID);
            msg.Write(value.EquipPos);
        }

        /// <summary>
        /// Reads CharUID, SkillTID, then EquipPos.
        /// </summary>
        public static bool Read(Message msg, out PassiveSkillInfo value)
        {
            value = new PassiveSkillInfo();
            if (!msg.Read(out value.CharUID)) return false;
            if (!msg.Read(out value.SkillTID)) return false;
            if (!msg.Read(out value.EquipPos)) return false;
            return true;
        }

        /// <summary>
        /// A passive skill list of n entries is one count plus 3n field writes.
        /// </summary>
        public static void Write(Message msg, List<PassiveSkillInfo> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (PassiveSkillInfo item in value) Write(msg, item);
        }

        /// <summary>
        /// Each entry is read through the PassiveSkillInfo reader.
        /// </summary>
        public static bool Read(Message msg, out List<PassiveSkillInfo> value)
        {
            value = new List<PassiveSkillInfo>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                PassiveSkillInfo item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Ten scalar fields come first, then DisplayPetList with its own count. The field is
        /// spelled jobClass here, while other types use JobClass.
        /// </summary>
        public static void Write(Message msg, PetPvPRanking value)
        {
            msg.Write(value.jobClass);
            msg.Write(value.Level);
            msg.Write(value.Nickname);
            msg.Write(value.Ranking);
            msg.Write(value.TotalPoint);
            msg.Write(value.Win);
            msg.Write(value.Lose);
            msg.Write(value.StraightWin);
            msg.Write(value.ParticipatingCnt);
            msg.Write(value.PercentRanking);
            Write(msg, value.DisplayPetList);
        }

        /// <summary>
        /// The pet list is read last and must succeed for the ranking to count as read.
        /// </summary>
        public static bool Read(Message msg, out PetPvPRanking value)
        {
            value = new PetPvPRanking();
            if (!msg.Read(out value.jobClass)) return false;
            if (!msg.Read(out value.Level)) return false;
            if (!msg.Read(out value.Nickname)) return false;
            if (!msg.Read(out value.Ranking)) return false;
            if (!msg.Read(out value.TotalPoint)) return false;
            if (!msg.Read(out value.Win)) return false;
            if (!msg.Read(out value.Lose)) return false;
            if (!msg.Read(out value.StraightWin)) return false;
            if (!msg.Read(out value.ParticipatingCnt)) return false;
            if (!msg.Read(out value.PercentRanking)) return false;
            if (!Read(msg, out value.DisplayPetList)) return false;
            return true;
        }

        /// <summary>
        /// Each ranking is written with its nested pet list, so every entry carries a count of its
        /// own.
        /// </summary>
        public static void Write(Message msg, List<PetPvPRanking> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (PetPvPRanking item in value) Write(msg, item);
        }

        /// <summary>
        /// Each ranking is read through the PetPvPRanking reader.
        /// </summary>
        public static bool Read(Message msg, out List<PetPvPRanking> value)
        {
            value = new List<PetPvPRanking>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                PetPvPRanking item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Two fields: aimTID then targetUID.
        /// </summary>
        public static void Write(Message msg, QuestAim value)
        {
            msg.Write(value.aimTID);
            msg.Write(value.targetUID);
        }

        /// <summary>
        /// Reads aimTID, then targetUID.
        /// </summary>
        public static bool Read(Message msg, out QuestAim value)
        {
            value = new QuestAim();
            if (!msg.Read(out value.aimTID)) return false;
            if (!msg.Read(out value.targetUID)) return false;
            return true;
        }

        /// <summary>
        /// An aim list of n entries is one count plus 2n field writes.
        /// </summary>
        public static void Write(Message msg, List<QuestAim> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (QuestAim item in value) Write(msg, item);
        }

        /// <summary>
        /// Each aim is read through the QuestAim reader.
        /// </summary>
        public static bool Read(Message msg, out List<QuestAim> value)
        {
            value = new List<QuestAim>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                QuestAim item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// ClearAimList follows QuestTID and IsGetPresent with its own count, written by the list
        /// overload that matches its type.
        /// </summary>
        public static void Write(Message msg, QuestProgressData value)
        {
            msg.Write(value.QuestTID);
            msg.Write(value.IsGetPresent);
            Write(msg, value.ClearAimList);
        }

        /// <summary>
        /// The nested aim list must be read in full for the quest entry to count as read.
        /// </summary>
        public static bool Read(Message msg, out QuestProgressData value)
        {
            value = new QuestProgressData();
            if (!msg.Read(out value.QuestTID)) return false;
            if (!msg.Read(out value.IsGetPresent)) return false;
            if (!Read(msg, out value.ClearAimList)) return false;
            return true;
        }

        /// <summary>
        /// Each quest is written with its nested aim list.
        /// </summary>
        public static void Write(Message msg, List<QuestProgressData> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (QuestProgressData item in value) Write(msg, item);
        }

        /// <summary>
        /// Each quest is read through the QuestProgressData reader.
        /// </summary>
        public static bool Read(Message msg, out List<QuestProgressData> value)
        {
            value = new List<QuestProgressData>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                QuestProgressData item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// The slot array's Length is written, then each slot through the RoomSlot writer. A
        /// four-slot room ends with 4 followed by four slots of four fields each.
        /// </summary>
        public static void Write(Message msg, RoomInfo value)
        {
            msg.Write(value.P2PGroupHostID);
            msg.Write(value.CaptainAccountUID);
            msg.Write(value.CaptainNickName);
            msg.Write(value.bookDetailTID);
            msg.Write(value.roomType);
            msg.Write(value.RoomSlotArray.Length);
            foreach (RoomSlot item in value.RoomSlotArray) Write(msg, item);
        }

        /// <summary>
        /// Reads the five room fields, then the slot count and the slots.
        /// </summary>
        public static bool Read(Message msg, out RoomInfo value)
        {
            value = new RoomInfo();
            if (!msg.Read(out value.P2PGroupHostID)) return false;
            if (!msg.Read(out value.CaptainAccountUID)) return false;
            if (!msg.Read(out value.CaptainNickName)) return false;
            if (!msg.Read(out value.bookDetailTID)) return false;
            if (!msg.Read(out value.roomType)) return false;
            int RoomSlotArrayCount;
            if (!msg.Read(out RoomSlotArrayCount)) return false;
            // The array is sized from the read count and filled in place through out on its
            // elements. On failure, the slots after the failing one keep their initial values.
            value.RoomSlotArray = new RoomSlot[RoomSlotArrayCount];
            for (int i = 0; i < RoomSlotArrayCount; i++)
                if (!Read(msg, out value.RoomSlotArray[i])) return false;
            return true;
        }

        /// <summary>
        /// Four fields: SlotNumber, CharUID, SlotState, then IsQuickJoin. The shown code has no
        /// list overload for slots and only writes them inside RoomInfo and RoomSlotList.
        /// </summary>
        public static void Write(Message msg, RoomSlot value)
        {
            msg.Write(value.SlotNumber);
            msg.Write(value.CharUID);
            msg.Write(value.SlotState);
            msg.Write(value.IsQuickJoin);
        }

        /// <summary>
        /// Reads the four slot fields in writer order.
        /// </summary>
        public static bool Read(Message msg, out RoomSlot value)
        {
            value = new RoomSlot();
            if (!msg.Read(out value.SlotNumber)) return false;
            if (!msg.Read(out value.CharUID)) return false;
            if (!msg.Read(out value.SlotState)) return false;
            if (!msg.Read(out value.IsQuickJoin)) return false;
            return true;
        }

        /// <summary>
        /// Only the slot array goes out, in the same layout RoomInfo uses for its tail, so both
        /// slot parts read alike.
        /// </summary>
        public static void Write(Message msg, RoomSlotList value)
        {
            msg.Write(value.RoomSlotArray.Length);
            foreach (RoomSlot item in value.RoomSlotArray) Write(msg, item);
        }

        /// <summary>
        /// Builds the array at the read count and fills each element through the RoomSlot reader.
        /// </summary>
        public static bool Read(Message msg, out RoomSlotList value)
        {
            value = new RoomSlotList();
            int RoomSlotArrayCount;
            if (!msg.Read(out RoomSlotArrayCount)) return false;
            value.RoomSlotArray = new RoomSlot[RoomSlotArrayCount];
            for (int i = 0; i < RoomSlotArrayCount; i++)
                if (!Read(msg, out value.RoomSlotArray[i])) return false;
            return true;
        }

        /// <summary>
        /// Three fields: ItemUID, Count, then isCostume.
        /// </summary>
        public static void Write(Message msg, SellItemInfo value)
        {
            msg.Write(value.ItemUID);
            msg.Write(value.Count);
            msg.Write(value.isCostume);
        }

        /// <summary>
        /// Reads the three sell fields in writer order.
        /// </summary>
        public static bool Read(Message msg, out SellItemInfo value)
        {
            value = new SellItemInfo();
            if (!msg.Read(out value.ItemUID)) return false;
            if (!msg.Read(out value.Count)) return false;
            if (!msg.Read(out value.isCostume)) return false;
            return true;
        }

        /// <summary>
        /// A sell list of n entries is one count plus 3n field writes.
        /// </summary>
        public static void Write(Message msg, List<SellItemInfo> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (SellItemInfo item in value) Write(msg, item);
        }

        /// <summary>
        /// Each entry is read through the SellItemInfo reader.
        /// </summary>
        public static bool Read(Message msg, out List<SellItemInfo> value)
        {
            value = new List<SellItemInfo>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                SellItemInfo item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Five fields, ending with the current and maximum connection counts.
        /// </summary>
        public static void Write(Message msg, ServerInfo value)
        {
            msg.Write(value.ServerNo);
            msg.Write(value.ServerIP);
            msg.Write(value.ServerPort);
            msg.Write(value.Connections);
            msg.Write(value.MaxLimiteConnections);
        }

        /// <summary>
        /// Reads the five server fields in writer order.
        /// </summary>
        public static bool Read(Message msg, out ServerInfo value)
        {
            value = new ServerInfo();
            if (!msg.Read(out value.ServerNo)) return false;
            if (!msg.Read(out value.ServerIP)) return false;
            if (!msg.Read(out value.ServerPort)) return false;
            if (!msg.Read(out value.Connections)) return false;
            if (!msg.Read(out value.MaxLimiteConnections)) return false;
            return true;
        }

        /// <summary>
        /// A server list of n entries is one count plus 5n field writes.
        /// </summary>
        public static void Write(Message msg, List<ServerInfo> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (ServerInfo item in value) Write(msg, item);
        }

        /// <summary>
        /// Each server is read through the ServerInfo reader.
        /// </summary>
        public static bool Read(Message msg, out List<ServerInfo> value)
        {
            value = new List<ServerInfo>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                ServerInfo item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Nine scalars come first, then the two nested lists, then GainPrivateGP. A reader must
        /// get through both lists to reach that last field.
        /// </summary>
        public static void Write(Message msg, StoryBookResult value)
        {
            msg.Write(value.resultClear);
            msg.Write(value.RewardGold);
            msg.Write(value.PageRewardPoint);
            msg.Write(value.CurrentLevel);
            msg.Write(value.CurrentExp);
            msg.Write(value.TotalGainExp);
            msg.Write(value.TotalGainGold);
            msg.Write(value.P2PGroupHostID);
            msg.Write(value.totalMilliseconds);
            Write(msg, value.resultItemList);
            Write(msg, value.togetherPetList);
            msg.Write(value.GainPrivateGP);
        }

        /// <summary>
        /// GainPrivateGP is read after both lists. A fault in either list returns false before it
        /// is reached.
        /// </summary>
        public static bool Read(Message msg, out StoryBookResult value)
        {
            value = new StoryBookResult();
            if (!msg.Read(out value.resultClear)) return false;
            if (!msg.Read(out value.RewardGold)) return false;
            if (!msg.Read(out value.PageRewardPoint)) return false;
            if (!msg.Read(out value.CurrentLevel)) return false;
            if (!msg.Read(out value.CurrentExp)) return false;
            if (!msg.Read(out value.TotalGainExp)) return false;
            if (!msg.Read(out value.TotalGainGold)) return false;
            if (!msg.Read(out value.P2PGroupHostID)) return false;
            if (!msg.Read(out value.totalMilliseconds)) return false;
            if (!Read(msg, out value.resultItemList)) return false;
            if (!Read(msg, out value.togetherPetList)) return false;
            if (!msg.Read(out value.GainPrivateGP)) return false;
            return true;
        }

        /// <summary>
        /// Ten fields. ItemWorkingType sits between Stack and HoleCnt, and both sockets and all
        /// three options follow.
        /// </summary>
        public static void Write(Message msg, UpdateItemStack value)
        {
            msg.Write(value.ItemUID);
            msg.Write(value.ItemTableId);
            msg.Write(value.Stack);
            msg.Write(value.ItemWorkingType);
            msg.Write(value.HoleCnt);
            msg.Write(value.Socket1);
            msg.Write(value.Socket2);
            msg.Write(value.Option1);
            msg.Write(value.Option2);
            msg.Write(value.Option3);
        }

        /// <summary>
        /// Reads the ten stack fields in writer order.
        /// </summary>
        public static bool Read(Message msg, out UpdateItemStack value)
        {
            value = new UpdateItemStack();
            if (!msg.Read(out value.ItemUID)) return false;
            if (!msg.Read(out value.ItemTableId)) return false;
            if (!msg.Read(out value.Stack)) return false;
            if (!msg.Read(out value.ItemWorkingType)) return false;
            if (!msg.Read(out value.HoleCnt)) return false;
            if (!msg.Read(out value.Socket1)) return false;
            if (!msg.Read(out value.Socket2)) return false;
            if (!msg.Read(out value.Option1)) return false;
            if (!msg.Read(out value.Option2)) return false;
            if (!msg.Read(out value.Option3)) return false;
            return true;
        }

        /// <summary>
        /// A stack update list of n entries is one count plus 10n field writes.
        /// </summary>
        public static void Write(Message msg, List<UpdateItemStack> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (UpdateItemStack item in value) Write(msg, item);
        }

        /// <summary>
        /// Each entry is read through the UpdateItemStack reader.
        /// </summary>
        public static bool Read(Message msg, out List<UpdateItemStack> value)
        {
            value = new List<UpdateItemStack>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                UpdateItemStack item;
                if (!Read(msg, out item)) return false;
                value.Add(item);
            }
            return true;
        }

        /// <summary>
        /// ResetApAndMedalTime and LatelyUpdateActivePointTime go as ticks, while
        /// LatelyUpdateActivePointTick and LatelyUpdateMedalTick are passed to the message as they
        /// are. The shown code has no list overload for Wallet.
        /// </summary>
        public static void Write(Message msg, Wallet value)
        {
            msg.Write(value.accountUID);
            msg.Write(value.Gold);
            msg.Write(value.Ruby);
            msg.Write(value.PetUpgradeStone);
            msg.Write(value.RewardPoint);
            msg.Write(value.FriendshipPoint);
            msg.Write(value.ActivePoint);
            msg.Write(value.BonusActivePoint);
            msg.Write(value.PvPMedalPoint);
            msg.Write(value.BonusPvPMedalPoint);
            msg.Write(value.ResetApAndMedalTime.Ticks);
            msg.Write(value.PrivateGP);
            msg.Write(value.LatelyUpdateActivePointTick);
            msg.Write(value.LatelyUpdateMedalTick);
            msg.Write(value.LatelyUpdateActivePointTime.Ticks);
        }

        /// <summary>
        /// Reads the ten balance fields, the reset time as ticks, the three plain fields after it,
        /// then the second time as ticks, matching the writer's order.
        /// </summary>
        public static bool Read(Message msg, out Wallet value)
        {
            value = new Wallet();
            if (!msg.Read(out value.accountUID)) return false;
            if (!msg.Read(out value.Gold)) return false;
            if (!msg.Read(out value.Ruby)) return false;
            if (!msg.Read(out value.PetUpgradeStone)) return false;
            if (!msg.Read(out value.RewardPoint)) return false;
            if (!msg.Read(out value.FriendshipPoint)) return false;
            if (!msg.Read(out value.ActivePoint)) return false;
            if (!msg.Read(out value.BonusActivePoint)) return false;
            if (!msg.Read(out value.PvPMedalPoint)) return false;
            if (!msg.Read(out value.BonusPvPMedalPoint)) return false;
            long ResetApAndMedalTimeTicks;
            if (!msg.Read(out ResetApAndMedalTimeTicks)) return false;
            value.ResetApAndMedalTime = new DateTime(ResetApAndMedalTimeTicks);
            if (!msg.Read(out value.PrivateGP)) return false;
            if (!msg.Read(out value.LatelyUpdateActivePointTick)) return false;
            if (!msg.Read(out value.LatelyUpdateMedalTick)) return false;
            long LatelyUpdateActivePointTimeTicks;
            if (!msg.Read(out LatelyUpdateActivePointTimeTicks)) return false;
            value.LatelyUpdateActivePointTime = new DateTime(LatelyUpdateActivePointTimeTicks);
            return true;
        }

        /// <summary>
        /// Each entry is its int key followed by the BookMissionCleared value. Entries go in the
        /// dictionary's enumeration order, and the reader does not depend on that order.
        /// </summary>
        public static void Write(Message msg, Dictionary<int, BookMissionCleared> value)
        {
            msg.Write(value != null ? value.Count : 0);
            if (value == null) return;
            foreach (KeyValuePair<int, BookMissionCleared> pair in value)
            {
                msg.Write(pair.Key);
                Write(msg, pair.Value);
            }
        }

        /// <summary>
        /// The key's int read comes before each value's nested read, so both sides must agree that
        /// keys are ints.
        /// </summary>
        public static bool Read(Message msg, out Dictionary<int, BookMissionCleared> value)
        {
            value = new Dictionary<int, BookMissionCleared>();
            int count;
            if (!msg.Read(out count)) return false;
            for (int i = 0; i < count; i++)
            {
                int key;
                BookMissionCleared item;
                // || reads the value only when the key read succeeded, and either failure ends the
                // read with false.
                if (!msg.Read(out key) || !Read(msg, out item)) return false;
                // The indexer sets rather than adds, so a repeated key overwrites the earlier
                // entry. Three entries with keys 5, 5 and 9 yield two keys, with 5 holding the
                // second value.
                value[key] = item;
            }
            return true;
        }
    }
}
