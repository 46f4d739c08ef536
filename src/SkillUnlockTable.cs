/*
 * Decides whether a skill group is unlocked for the player. Passive skills always are; any other
 * group is unlocked when the player has some skill of the condition group named in that group's
 * unlock record.
 */
using System.Collections.Generic;


public class SkillUnlockTable : SingletonSD<SkillUnlockTable, int, RecSkillUnlockTable>
{
    public SkillUnlockTable() : base(null) { }

    /// <summary>
    /// Returns the first record whose SkillType, SlotNum and UnlockSkillGroupID match, or null;
    /// class plays no part in the match.
    /// </summary>
    public RecSkillUnlockTable GetRecord(byte bySkillType, byte bySlotID, byte bySkillGroupID)
    {
        foreach (KeyValuePair<int, RecSkillUnlockTable> obj in m_Table)
        {
            RecSkillUnlockTable record = obj.Value;

            // 키 값으로 날라오지 않으므로 all하게 for문을 돌려서 해결
            if (record.SkillType == bySkillType
                && record.SlotNum == bySlotID
                && record.UnlockSkillGroupID == bySkillGroupID)
            {
                return record;
            }
        }
        return null;
    }

    public bool DidIUnlock_ConditionGroup(byte byClass, byte bySkillType,
        byte bySlotID, byte bySkillGroupID)
    {
        // 1. 패시브라면 무조건 True로 해준다.
        if (bySkillType == (byte)ESkillType.Passive)
        {
            return true;
        }

        // 2. 나의 정보를 List에서 뽑아온다.
        RecSkillUnlockTable RecSkillUnlock = GetRecord(bySkillType, bySlotID, bySkillGroupID);
        // A group with no unlock record counts as locked.
        if (RecSkillUnlock == null)
            return false;

        // 3. ConditionGroupID로 찾을 레벨 테이블의 row를 뽑아온다.
        List<int> nUnlockSkillTIDList =
            SkillLevelTable.Ins.GetSkillList_InGroup(byClass, bySkillType, bySlotID, (byte)RecSkillUnlock.ConditionSkillGroupID);

        // 4. 해당 리스트중 1개라도 발견했다면 Unlock이란 판단
        bool isUnlockCondition = false;
        // The condition group is searched under the same class, type and slot as the group being
        // checked, and an empty list gives false.
        for (int i = 0; i < nUnlockSkillTIDList.Count; i++)
        {
            isUnlockCondition = SkillTreeManager.Ins.vSkillList.HasThisSkill( nUnlockSkillTIDList[i] );
            if (isUnlockCondition == true)
            {
                return true;
            }
        }
        return false;
    }
}
