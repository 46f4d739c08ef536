/*
 * Keeps the highest level seen for each skill group, keyed by class, skill type, slot and group
 * packed into one int. AddRecord builds these maxima, and GetMaxLevel reads them back using the
 * same packing.
 */
using System;

public class SkillMaxLevelTable : SingletonSD<SkillMaxLevelTable, int, RecSkillMaxLevelTable>
{
    public SkillMaxLevelTable()
        : base(null)
    { }

    /// <summary>
    /// Uses the same digit concatenation as SkillLevelTable.MakeKey but without the level, so 1, 2,
    /// 3 and 4 give 1234.
    /// </summary>
    public static int MakeKey(byte byClass, byte bySkillType, byte bySlotNum, byte bySkillGroup)
    {
        string strMKey = string.Empty;
        int uMKey = 0;

        strMKey = string.Format("{0}{1}{2}{3}", byClass, bySkillType, bySlotNum, bySkillGroup);

        uMKey = Convert.ToInt32(strMKey);

        return uMKey;
    }

    /// <summary>
    /// Creates the record the first time a TID is seen and afterwards only raises MaxLevel: adding
    /// 3, then 5, then 4 leaves 5.
    /// </summary>
    public void AddRecord(int TID, byte byLevel)
    {
        RecSkillMaxLevelTable CheckTable = GetRecord(TID);
        if (CheckTable == null)
        {
            CheckTable = new RecSkillMaxLevelTable();
            CheckTable.TID = TID;
            CheckTable.MaxLevel = byLevel;

            this.AddRecord(TID, CheckTable);
        }
        else
        {
            if (byLevel > CheckTable.MaxLevel)
                CheckTable.MaxLevel = byLevel;
        }
    }

    public int GetMaxLevel(byte byClass, byte bySkillType, byte bySlotID, byte bySkillGroupID)
    {
        int uTID = MakeKey(byClass, bySkillType, bySlotID, bySkillGroupID);
        RecSkillMaxLevelTable record = GetRecord(uTID);

        if (record != null)
            return record.MaxLevel;

        // 0 when the group has no record.
        return 0;
    }
}
