/*
 * Finds a pet detail record by pet TID and type.
 */
using System.Collections.Generic;

public class PetDetailTable : SingletonSD<PetDetailTable, int, RecPetDetailTable>
{
    public PetDetailTable() : base(null) { }

    /// <summary>
    /// Scans every entry and returns the first whose PetTID and Type both match, or null when none
    /// does.
    /// </summary>
    public RecPetDetailTable GetRecord(int petTID, byte type)
    {
        foreach (KeyValuePair<int, RecPetDetailTable> item in m_Table)
        {
            RecPetDetailTable record = item.Value;
            if (record.PetTID == petTID
                && record.Type == type)
            {
                return record;
            }
        }

        return null;
    }
}
