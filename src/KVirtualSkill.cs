/*
 * Keeps a client-side list of skill entries, each keyed by skill type, slot, group and TID, and
 * edits it as skills are learned up, learned down or equipped. LearnUp, LearnDown and Equip find
 * an entry through HasThisSkill and GetInfo, which match all four fields. They then rewrite its
 * TID in place, delete it, or append a new entry. GetEquipTIDList_ForSend filters the list against
 * the equipped skills in the global user data. Every lookup stops at the first match.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Plain record for one entry; all four fields together form the key that every lookup in
/// KVirtualSkill compares.
/// </summary>
public class KVirtualSkillInfo
{
    public byte bySkillType;                                // 스킬타입

    public byte bySlotID;                                   // 계열슬롯인덱스

    public byte bySkillGroupID;                             // 스킬그룹아이디

    public int skillTID;                                    // 스킬TID
}

public class KVirtualSkill
{
    /// <summary>
    /// Kept in insertion order: new entries go to the end, and DeleteThisSkill removes only the
    /// first match.
    /// </summary>
    protected List<KVirtualSkillInfo> virSkillInfoList = new List<KVirtualSkillInfo>();

    /// <summary>
    /// Returns the live list, not a copy, so changes made by a caller alter this object's state.
    /// </summary>
    public List<KVirtualSkillInfo> GetList()
    {
        return virSkillInfoList;
    }

    public int GetCount()
    {
        return virSkillInfoList.Count;
    }

    public int Count
    {
        get { return virSkillInfoList.Count; }
    }

    public void Clear()
    {
        virSkillInfoList.Clear();
    }

    public bool HasThisSkill(byte bySkillType, byte bySlotID, byte bySkillGroupID, int skillTID)
    {
        for (int i = 0; i < virSkillInfoList.Count; i++)
        {
            if (virSkillInfoList[i].bySkillType == bySkillType
                && virSkillInfoList[i].bySlotID == bySlotID
                && virSkillInfoList[i].bySkillGroupID == bySkillGroupID
                && virSkillInfoList[i].skillTID == skillTID
                )
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns false and changes nothing when no entry matches all four values.
    /// </summary>
    public bool DeleteThisSkill(byte bySkillType, byte bySlotID, byte bySkillGroupID, int skillTID)
    {
        for (int i = 0; i < virSkillInfoList.Count; i++)
        {
            if (virSkillInfoList[i].bySkillType == bySkillType
                && virSkillInfoList[i].bySlotID == bySlotID
                && virSkillInfoList[i].bySkillGroupID == bySkillGroupID
                && virSkillInfoList[i].skillTID == skillTID
                )
            {
                // Remove finds the element by reference, which is the same object found at index
                // i. Returning at once stops the loop over a list that has just shrunk.
                virSkillInfoList.Remove(virSkillInfoList[i]);
                return true;
            }
        }
        return false;
    }

    public KVirtualSkillInfo GetInfo(byte bySkillType, byte bySlotID, byte bySkillGroupID, int skillTID)
    {
        for (int i = 0; i < virSkillInfoList.Count; i++)
        {
            if (virSkillInfoList[i].bySkillType == bySkillType
                && virSkillInfoList[i].bySlotID == bySlotID
                && virSkillInfoList[i].bySkillGroupID == bySkillGroupID
                && virSkillInfoList[i].skillTID == skillTID
                )
            {
                return virSkillInfoList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Collects TIDs in list order; duplicates are kept when several entries share a TID.
    /// </summary>
    public List<int> GetTidList()
    {
        List<int> list = new List<int>();

        for (int i = 0; i < virSkillInfoList.Count; i++)
        {
            list.Add(virSkillInfoList[i].skillTID);
        }
        return list;
    }

    /// <summary>
    /// Matches on currSkillTID and, when an entry is found, replaces its TID with nextSkillTID in
    /// place; otherwise it appends a new entry holding nextSkillTID. Example: entry (type 1, slot
    /// 2, group 3, TID 100) with next 101 becomes TID 101, while a call whose current TID is not
    /// listed adds (1, 2, 3, 101).
    /// </summary>
    public void LearnUp(byte bySkillType, byte bySlotID, byte bySkillGroupID, int currSkillTID, int nextSkillTID)
    {
        KVirtualSkillInfo info = null;

        bool bHas = HasThisSkill(bySkillType, bySlotID, bySkillGroupID, currSkillTID);
        // 있을 경우
        if (bHas == true)
        {
            info = GetInfo(bySkillType, bySlotID, bySkillGroupID, currSkillTID);
            if (info != null)
            {
                info.skillTID = nextSkillTID;
                return;
            }
        }

        //없을 경우
        info = new KVirtualSkillInfo();
        info.bySkillType = bySkillType;
        info.bySlotID = bySlotID;
        info.bySkillGroupID = bySkillGroupID;
        info.skillTID = nextSkillTID;

        virSkillInfoList.Add(info);
    }

    public void LearnDown(byte bySkillType, byte bySlotID, byte bySkillGroupID, int currSkillTID, int downSkillTID)
    {
        // 다운스킬이 0일 경우
        // 현재스킬을 삭제해야 한다 => 해당 현재스킬을 찾아서 지운다
        if (downSkillTID == 0)
        {
            DeleteThisSkill(bySkillType, bySlotID, bySkillGroupID, currSkillTID);
            return;
        }

        // 다운스킬이 0이 아닌 경우

        KVirtualSkillInfo info = null;

        // 해당 현재스킬을 가지고 있으면
        bool bHas = HasThisSkill(bySkillType, bySlotID, bySkillGroupID, currSkillTID);
        // When no entry matches currSkillTID, nothing is added or changed, unlike LearnUp, which
        // appends.
        if (bHas == true)
        {
            // 다운스킬로 바꿔준다.
            info = GetInfo(bySkillType, bySlotID, bySkillGroupID, currSkillTID);
            if (info != null)
            {
                info.skillTID = downSkillTID;
                return;
            }
        }
    }

    // 가상슬롯에 스킬을 셋팅한다.
    public void Equip(byte bySkillType, byte bySlotID, byte bySkillGroupID, int equipSkillTID)
    {
        KVirtualSkillInfo info = null;

        // Because the match includes equipSkillTID itself, an identical existing entry keeps its
        // values and nothing is appended, so equipping the same skill twice leaves one entry.
        bool bHas = HasThisSkill(bySkillType, bySlotID, bySkillGroupID, equipSkillTID);

        // 있을 경우
        if (bHas == true)
        {
            info = GetInfo(bySkillType, bySlotID, bySkillGroupID, equipSkillTID);
            if (info != null)
            {
                info.skillTID = equipSkillTID;
                return;
            }
        }

        //없을 경우
        info = new KVirtualSkillInfo();
        info.bySkillType = bySkillType;
        info.bySlotID = bySlotID;
        info.bySkillGroupID = bySkillGroupID;
        info.skillTID = equipSkillTID;

        virSkillInfoList.Add(info);
    }

    // 서버에 보내기 전에 해당 스킬이 내가 가지고 있는 슬롯과 비교해서 장착이 아직 되지 않은 스킬들을 보낸다.(TID 리턴)
    public List<int> GetEquipTIDList_ForSend()
    {
        List<int> list = new List<int>();

        for (int i = 0; i < virSkillInfoList.Count; i++)
        {
            // A TID is included only if the user's own skill list does not report it as equipped;
            // this reads global state, so the result depends on when it is called.
            if(KGlobalData.Ins.MyUserData.mySkillList.IsEquip(virSkillInfoList[i].skillTID) == false)
                list.Add(virSkillInfoList[i].skillTID);
        }

        return list;
    }
}
