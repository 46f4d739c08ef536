/*
 * Returns the Cost of the first pet combination record with the given grade, found by scanning
 * m_Table, or 0 when none has it.
 */
using System.Collections.Generic;
public class PetCombinationTable : SingletonSD<PetCombinationTable, int, RecPetCombinationTable>
{
    public int GetGradeCost(byte grade)
    {
        foreach (KeyValuePair<int, RecPetCombinationTable> item in m_Table)
        {
            if (item.Value.Grade == grade)
            {
                return (int)item.Value.Cost;
            }
        }

        return 0;
    }
}
