/*
 * Looks up skill level records by a packed decimal key and ties them to the player's learned and
 * equipped skills. MakeKey builds the key from class, type, slot, group and a two-digit level, and
 * SeparateKey splits it back so the level can be stepped up or down. The other lookups scan every
 * record, and several consult SkillTreeManager.Ins.vSkillList, so their answers also depend on
 * that player state.
 */
using System;
using System.Collections.Generic;
using Shared;
using UnityEngine;
public class SkillLevelTable : SingletonSD<SkillLevelTable, int, RecSkillLevelTable>
{
    public SkillLevelTable() : base(null) { }

    /// <summary>
    /// Joins the decimal text of each part, padding only the level to two digits, then parses it:
    /// class 1, type 2, slot 3, group 4 and level 5 give "123405", which becomes 123405.
    /// Convert.ToInt32 throws OverflowException if the digits exceed int range, and a class of 0
    /// loses its leading zero.
    /// </summary>
    public int MakeKey(byte byClass, byte bySkillType, byte bySlotNum, byte bySkillGroup, byte bySkillLevel)
    {
        string strMKey = string.Empty;
        int uMKey = 0;

        strMKey = byClass.ToString(); // 클래스
        strMKey += bySkillType.ToString(); // 스킬타입
        strMKey += bySlotNum.ToString(); // 슬롯번호
        strMKey += bySkillGroup.ToString(); // 스킬그룹
        strMKey += bySkillLevel.ToString("D2"); // 스킬레벨

        uMKey = Convert.ToInt32(strMKey);

        return uMKey;
    }

    /// <summary>
    /// Matches on the record's SkillTID field rather than the packed key, scanning every entry;
    /// null if none.
    /// </summary>
    public RecSkillLevelTable GetRecord_ByTID(int skillTID)
    {
        foreach (KeyValuePair<int, RecSkillLevelTable> obj in m_Table)
        {
            RecSkillLevelTable tempRecord = obj.Value;
            if (tempRecord.SkillTID == skillTID)
            {
                return tempRecord;
            }
        }
        return null;
    }

    public RecSkillLevelTable GetRecord(byte byClass, byte bySkillType, byte bySlotID,
        byte bySkillGroupID, byte bySkillLevel)
    {
        int uKey = this.MakeKey(byClass, bySkillType, bySlotID, bySkillGroupID, bySkillLevel);

        return GetRecord(uKey);
    }

    public RecSkillLevelTable GetNextLevel(byte byClass, byte bySkillType, byte bySlotID,
        byte bySkillGroupID, byte bySkillLevel)
    {
        // The byte cast wraps, so level 255 asks for level 0.
        int uKey = this.MakeKey(byClass, bySkillType, bySlotID, bySkillGroupID, (byte)(bySkillLevel + 1));

        return GetRecord(uKey);
    }

    public bool SeparateKey(int uKey, ref byte byClass, ref byte bySkillType, ref byte bySlotID,
        ref byte bySkillGroupID, ref byte bySkillLevel)
    {
        // Reads one digit each for class, type, slot and group, then two for the level. It inverts
        // MakeKey only when class is 1-9, the next three parts are 0-9 and the level is below 100;
        // key 123405 gives 1, 2, 3, 4 and 5.
        string strMKey = uKey.ToString();
        // 키는 클래스 / 스킬타입 / 스킬슬롯 / 스킬그룹 / 스킬레벨을 각 1.1.1.1.2로 체크한다.
        byClass = Convert.ToByte(strMKey.Substring(0, 1));
        bySkillType = Convert.ToByte(strMKey.Substring(1, 1));
        bySlotID = Convert.ToByte(strMKey.Substring(2, 1));
        bySkillGroupID = Convert.ToByte(strMKey.Substring(3, 1));
        bySkillLevel = Convert.ToByte(strMKey.Substring(4, 2));
        return true;
    }

    public int GetNextLevelKey(int uKey)
    {
        byte byClass = 0;
        byte bySkillType = 0;
        byte bySlotID = 0;
        byte bySkillGroupID = 0;
        byte bySkillLevel = 0;

        // uKey의 정보를 분리
        this.SeparateKey(uKey, ref byClass, ref bySkillType, ref bySlotID, ref bySkillGroupID, ref bySkillLevel);

        // Byte arithmetic wraps 255 to 0; key 123405 gives 123406.
        bySkillLevel++;

        return MakeKey(byClass, bySkillType, bySlotID, bySkillGroupID, bySkillLevel);
    }

    public int GetDownLevelKey(int uKey)
    {
        byte byClass = 0;
        byte bySkillType = 0;
        byte bySlotID = 0;
        byte bySkillGroupID = 0;
        byte bySkillLevel = 0;

        //uKey의 정보를 분리
        this.SeparateKey(uKey, ref byClass, ref bySkillType, ref bySlotID, ref bySkillGroupID, ref bySkillLevel);

        // Level 0 wraps to 255, which D2 writes as three digits, giving a seven-digit key; key
        // 123405 gives 123404.
        bySkillLevel--;

        return MakeKey(byClass, bySkillType, bySlotID, bySkillGroupID, bySkillLevel);
    }

    public RecSkillLevelTable GetNextLevelRecord(int currentLevelKey)
    {
        return GetRecord(GetNextLevelKey(currentLevelKey));
    }

    public RecSkillLevelTable GetDownLevelRecord(int currentLevelKey)
    {
        return GetRecord(GetDownLevelKey(currentLevelKey));
    }

    public int GetSkillTID(byte byClass, byte bySkillType, byte bySlotID,
        byte bySkillGroupID, byte bySkillLevel)
    {
        int uKey = 0;

        uKey = this.MakeKey(byClass, bySkillType, bySlotID, bySkillGroupID, bySkillLevel);

        RecSkillLevelTable record = GetRecord(uKey);
        // 0 stands for no record at that key.
        if (record == null)
            return 0;

        return record.SkillTID;
    }

    /// <summary>
    /// Finds the group and level from class, type, slot and SkillTID; the ref values are written
    /// only on a match, so on false they keep what the caller passed in.
    /// </summary>
    public bool GetGroupIDLevel(byte byClass, byte bySkillType, byte bySlotID, ushort skillTID, ref byte bySkillGroupID, ref byte bySkillLevel)
    {
        foreach (KeyValuePair<int, RecSkillLevelTable> item in m_Table)
        {
            RecSkillLevelTable record = item.Value;

            if (record.Class == byClass
                && record.SkillType == bySkillType
                && record.SlotNum == bySlotID
                && record.SkillTID == skillTID)
            {
                bySkillGroupID = record.SkillGroup;
                bySkillLevel = record.SkillLevel;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Takes the first record with that SkillTID in m_Table order, and leaves the ref values
    /// unchanged on false.
    /// </summary>
    public bool GetSlotGroup(int skillTID, ref byte bySlotID, ref byte bySkillGroupID)
    {
        foreach (KeyValuePair<int, RecSkillLevelTable> item in m_Table)
        {
            RecSkillLevelTable record = item.Value;

            if (record.SkillTID == skillTID)
            {
                bySkillGroupID = record.SkillGroup;
                bySlotID = record.SlotNum;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Gives the level the player holds in a group, taken from the first record of that class,
    /// type, slot and group whose SkillTID is in SkillTreeManager's learned list. If several levels
    /// are listed there, m_Table enumeration order decides which one is returned.
    /// </summary>
    public bool GetLevel(byte byClass, byte bySkillType, byte bySlotID, byte bySkillGroupID, ref byte bySkillLevel)
    {
        foreach (KeyValuePair<int, RecSkillLevelTable> obj in m_Table)
        {
            RecSkillLevelTable record = obj.Value;

            if (record.Class == byClass
                && record.SkillType == bySkillType
                && record.SlotNum == bySlotID
                && record.SkillGroup == bySkillGroupID
                && HasSkillTID_InSkillList(record.SkillTID))
            {
                bySkillLevel = record.SkillLevel;
                return true;
            }
        }

        // No learned skill in the group resets the level to 0.
        bySkillLevel = 0;
        return false;
    }

    public bool HasSkillTID_InSkillList(int skillTID)
    {
        List<LearnSkillInfo> skillList = SkillTreeManager.Ins.vSkillList.MySkillList;
        for (int i = 0; i < skillList.Count; i++)
        {
            if (skillList[i].SkillTID == skillTID)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Collects each level entry's SkillTID for one slot group in m_Table order, and is empty when
    /// the group has no entries.
    /// </summary>
    public List<int> GetSkillList_InGroup(byte byClass, byte bySkillType, byte bySlotID, byte bySkillGroupID)
    {
        List<int> returnSkillTIDList = new List<int>();
        foreach (KeyValuePair<int, RecSkillLevelTable> item in m_Table)
        {
            RecSkillLevelTable record = item.Value;

            //  1.한개의 슬롯에 있는 그룹 리스트를 가져온다
            if (record.Class == byClass
                && record.SkillType == bySkillType
                && record.SlotNum == bySlotID
                && record.SkillGroup == bySkillGroupID)
            {
                returnSkillTIDList.Add(record.SkillTID);
            }
        }

        return returnSkillTIDList;
    }

    /// <summary>
    /// Packs the key, looks up the record and asks vSkillList about its SkillTID; a missing record
    /// gives false.
    /// </summary>
    public bool IsEquip(byte byClass, byte bySkillType, byte bySlotID, byte bySkillGroupID, byte bySkillLevel)
    {
        int uKey = 0;
        uKey = this.MakeKey(byClass, bySkillType, bySlotID, bySkillGroupID, bySkillLevel);
        RecSkillLevelTable record = GetRecord(uKey);
        if (record == null)
            return false;

        return SkillTreeManager.Ins.vSkillList.IsEquip(record.SkillTID);
    }

    /// <summary>
    /// Follows the same key-to-SkillTID path as IsEquip but ends in vSkillList.CanIEquip.
    /// </summary>
    public bool CanIEquip(byte byClass, byte bySkillType, byte bySlotID,
        byte bySkillGroupID, byte bySkillLevel)
    {
        int uKey =
        this.MakeKey(byClass, bySkillType, bySlotID, bySkillGroupID, bySkillLevel);

        RecSkillLevelTable record = GetRecord(uKey);
        if (record == null)
            return false;

        return SkillTreeManager.Ins.vSkillList.CanIEquip(record.SkillTID);
    }

    /// <summary>
    /// Offers every Passive-type record's SkillTID with the same Passive0 slot number, leaving
    /// EquipIfExist to decide what ends up equipped.
    /// </summary>
    public void EquipAllPassiveSkill()
    {
        foreach (KeyValuePair<int, RecSkillLevelTable> item in m_Table)
        {
            RecSkillLevelTable record = item.Value;

            if (record.SkillType == (byte)ESkillType.Passive)
            {
                KGlobalData.Ins.MyUserData.mySkillList.EquipIfExist(record.SkillTID, (int)SlotNumberType.Passive0);
            }
        }
    }
}
