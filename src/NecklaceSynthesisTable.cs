/*
 * Checks and prices necklace synthesis by grade alone, scanning m_Table for the first record with
 * that Grade.
 */
using System.Collections.Generic;
public class NecklaceSynthesisTable : SingletonSD<NecklaceSynthesisTable, int, RecNecklaceSynthesisTable>
{
    public bool IsExist(byte Grade)
    {
        foreach (KeyValuePair<int, RecNecklaceSynthesisTable> item in m_Table)
        {
            if (item.Value.Grade == Grade)
            {
                return true;
            }
        }

        return false;
    }
    //--------------------------------------
    public int GetCost(byte Grade, byte Class)
    {
        foreach (KeyValuePair<int, RecNecklaceSynthesisTable> item in m_Table)
        {
            if (item.Value.Grade == Grade)
            {
                return (int)item.Value.Cost;
            }
        }

        return 0;
    }
}
