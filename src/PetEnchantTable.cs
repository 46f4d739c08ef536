/*
 * Looks up pet enchant records by grade and enchant level, and counts a grade's records, all by
 * scanning m_Table.
 */
using System.Collections.Generic;
public class PetEnchantTable : SingletonSD<PetEnchantTable, int, RecPetEnchantTable>
{
    /// <summary>
    /// Returns null when no record has both the grade and the enchant level.
    /// </summary>
    public RecPetEnchantTable GetRecordByGradeAndEnchant(int Grade, byte Enchant)
    {
        foreach (KeyValuePair<int, RecPetEnchantTable> item in m_Table)
        {
            if (item.Value.Grade == Grade && item.Value.Enchant == Enchant)
            {
                return item.Value;
            }
        }

        return null;
    }
    //-----------------------------------------
    public int GetMaxEnchant(int Grade)
    {
        int count = 0;
        foreach (KeyValuePair<int, RecPetEnchantTable> item in m_Table)
        {
            if (item.Value.Grade == Grade)
            {
                count++;
            }
        }

        return count;
    }
}
