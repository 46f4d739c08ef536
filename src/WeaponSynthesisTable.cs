/*
 * Answers whether a grade and class pair has a weapon synthesis record and what it costs, by
 * scanning the inherited m_Table linearly.
 */
using System.Collections.Generic;
public class WeaponSynthesisTable : SingletonSD<WeaponSynthesisTable, int, RecWeaponSynthesisTable>
{
    public bool IsExist(byte Grade, byte Class)
    {
        foreach (KeyValuePair<int, RecWeaponSynthesisTable> item in m_Table)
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
        foreach (KeyValuePair<int, RecWeaponSynthesisTable> item in m_Table)
        {
            if (item.Value.Grade == Grade && item.Value.Class == Class)
            {
                return (int)item.Value.Cost;
            }
        }

        return 0;
    }
}
