/*
 * Scans m_Table for the first record whose Class and Level both match the bytes given, and returns
 * null when none does.
 */
using System.Collections.Generic;

public class PcLevelTable : SingletonSD<PcLevelTable, int, RecPcLevelTable>
{
    public PcLevelTable() : base(null) { }

    public RecPcLevelTable GetRecord(byte Class, byte Level)
    {
        foreach (KeyValuePair<int, RecPcLevelTable> item in m_Table)
        {
            if (item.Value.Class == Class
                && item.Value.Level == Level)
            {
                return item.Value;
            }
        }

        return null;
    }
}
