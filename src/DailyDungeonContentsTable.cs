/*
 * Selects daily dungeon records from m_Table by Day and LevelNo with linear scans, returning new
 * lists or a single record.
 */
using System.Collections.Generic;
public class DailyDungeonContentsTable : SingletonSD<DailyDungeonContentsTable, int, RecDailyDungeonContentsTable>
{
    /// <summary>
    /// Collects every record whose LevelNo is 1, so each day with a level 1 row contributes one
    /// entry; order follows m_Table's enumeration.
    /// </summary>
    public List<RecDailyDungeonContentsTable> GetRecordListByDay()
    {
        List<RecDailyDungeonContentsTable> recordList = new List<RecDailyDungeonContentsTable>();
        foreach (KeyValuePair<int, RecDailyDungeonContentsTable> item in m_Table)
        {
            if (item.Value.LevelNo == 1)
            {
                recordList.Add(item.Value);
            }
        }
        return recordList;
    }

    /// <summary>
    /// Returns every record of the given Day across all its levels, or an empty list when none
    /// match.
    /// </summary>
    public List<RecDailyDungeonContentsTable> GetRecordListByLevel(byte Day)
    {
        List<RecDailyDungeonContentsTable> recordList = new List<RecDailyDungeonContentsTable>();
        foreach (KeyValuePair<int, RecDailyDungeonContentsTable> item in m_Table)
        {
            if (item.Value.Day == Day)
            {
                recordList.Add(item.Value);
            }
        }
        return recordList;
    }

    /// <summary>
    /// Needs both Day and LevelNo to match; returns null rather than throwing when no record has
    /// the pair.
    /// </summary>
    public RecDailyDungeonContentsTable GetRecord(byte Day, byte LevelNo)
    {
        foreach (KeyValuePair<int, RecDailyDungeonContentsTable> item in m_Table)
        {
            if (item.Value.Day == Day && item.Value.LevelNo == LevelNo)
            {
                return item.Value;
            }
        }
        return null;
    }

}
