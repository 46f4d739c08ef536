/*
 * Finds NPC extra records that share a GroupTID, returning either one record or all of them
 * ordered by TID.
 */
using System.Collections.Generic;

public class NpcExtraTable : SingletonSD<NpcExtraTable, int, RecNpcExtraTable>
{
    public NpcExtraTable() : base(null) { }

    public RecNpcExtraTable GetRecordByGroupTID(int GroupTID)
    {
        // Returns the first match in m_Table enumeration order, which need not be the lowest TID
        // that GetRecordsByGroupTID lists first; null if none.
        foreach (KeyValuePair<int, RecNpcExtraTable> item in m_Table)
        {
            if (item.Value.GroupTID == GroupTID)
            {
                return item.Value;
            }
        }

        return null;
    }

    public List<RecNpcExtraTable> GetRecordsByGroupTID(int groupTID)
    {
        List<RecNpcExtraTable> recTouchActionTables = GetList().FindAll(
            (RecNpcExtraTable recTouchActionTable) =>
            {
                return (recTouchActionTable.GroupTID == groupTID);
            });
        // Orders the matches by ascending TID.
        recTouchActionTables.Sort((left, right) =>
        {
            return (left.TID == right.TID) ? 0 : (left.TID < right.TID ? -1 : 1);
        });

        return recTouchActionTables;
    }
}
