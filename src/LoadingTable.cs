/*
 * Returns a new list of the loading records whose Type equals the argument, in m_Table's
 * enumeration order, or an empty list when none match.
 */
using System.Collections.Generic;
public class LoadingTable : SingletonSD<LoadingTable, int, RecLoadingTable>
{
    public List<RecLoadingTable> GetRecordList(byte Type)
    {
        List<RecLoadingTable> recordList = new List<RecLoadingTable>();
        foreach (KeyValuePair<int, RecLoadingTable> item in m_Table)
        {
            if (item.Value.Type == Type)
            {
                recordList.Add(item.Value);
            }
        }

        return recordList;
    }
}
