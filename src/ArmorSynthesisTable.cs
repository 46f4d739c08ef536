/*
 * Answers whether a grade and class pair has an armor synthesis record and what it costs, by
 * scanning the inherited m_Table linearly.
 */
using System.Collections.Generic;
public class ArmorSynthesisTable : SingletonSD<ArmorSynthesisTable, int, RecArmorSynthesisTable>
{
    public bool IsExist(byte Grade, byte Class)
    {
        foreach (KeyValuePair<int, RecArmorSynthesisTable> item in m_Table)
        {
            if (item.Value.Grade == Grade && item.Value.Class == Class)
            {
                return true;
            }
        }

        return false;
    }
    //--------------------------------------
    public int GetCost(byte Grade, byte Class)
    {
        foreach (KeyValuePair<int, RecArmorSynthesisTable> item in m_Table)
        {
            if (item.Value.Grade == Grade && item.Value.Class == Class)
            {
                return (int)item.Value.Cost;
            }
        }

        return 0;
    }
}
