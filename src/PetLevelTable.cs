/*
 * Looks up pet level records within a group: either a single row by group and level, or the
 * group's highest level.
 */
using System.Collections.Generic;

public class PetLevelTable : SingletonSD<PetLevelTable, int, RecPetLevelTable>
{
    public PetLevelTable() : base(null) { }

    public RecPetLevelTable GetRecord(int groupID, int iLevel)
    {
        foreach (KeyValuePair<int, RecPetLevelTable> item in m_Table)
        {
            if (item.Value.GroupID == groupID
                && item.Value.Level == iLevel)
            {
                return item.Value;
            }
        }

        return null;
    }

    public int GetMaxLevel(int groupID)
    {
        // Starts at 0 and only rises, so a group with no records gives 0.
        int result = 0;
        foreach (KeyValuePair<int, RecPetLevelTable> item in m_Table)
        {
            if (item.Value.GroupID == groupID && item.Value.Level > result)
            {
                result = item.Value.Level;
            }
        }
        return result;
    }
}
