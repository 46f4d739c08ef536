/*
 * Turns an NPC attack pattern record's ten condition fields into a compact list of strings, taking
 * either the record itself or its TID.
 */
using System.Collections.Generic;

public class NpcAttackPatternTable : SingletonSD<NpcAttackPatternTable, int, RecNpcAttackPatternTable>
{
    public NpcAttackPatternTable() : base(null) { }

    public List<string> ToConditions(ushort id)
    {
        // The ushort id widens to the int key used by GetRecord.
        return ToConditions(GetRecord(id));
    }

    /// <summary>
    /// Checks Condition1 through Condition10 in order and adds only values that are neither null
    /// nor empty, so blanks leave no gaps: Condition1 "a", Condition2 "" and Condition3 "b" give
    /// ["a", "b"]. A list index therefore does not tell which field a string came from, and a
    /// record with all ten fields blank yields an empty list.
    /// </summary>
    public static List<string> ToConditions(RecNpcAttackPatternTable recNpcAttackPatternTable)
    {
        List<string> conditions = new List<string>();

        if (!string.IsNullOrEmpty(recNpcAttackPatternTable.Condition1))
            conditions.Add(recNpcAttackPatternTable.Condition1);

        if (!string.IsNullOrEmpty(recNpcAttackPatternTable.Condition2))
            conditions.Add(recNpcAttackPatternTable.Condition2);

        if (!string.IsNullOrEmpty(recNpcAttackPatternTable.Condition3))
            conditions.Add(recNpcAttackPatternTable.Condition3);

        if (!string.IsNullOrEmpty(recNpcAttackPatternTable.Condition4))
            conditions.Add(recNpcAttackPatternTable.Condition4);

        if (!string.IsNullOrEmpty(recNpcAttackPatternTable.Condition5))
            conditions.Add(recNpcAttackPatternTable.Condition5);

        if (!string.IsNullOrEmpty(recNpcAttackPatternTable.Condition6))
            conditions.Add(recNpcAttackPatternTable.Condition6);

        if (!string.IsNullOrEmpty(recNpcAttackPatternTable.Condition7))
            conditions.Add(recNpcAttackPatternTable.Condition7);

        if (!string.IsNullOrEmpty(recNpcAttackPatternTable.Condition8))
            conditions.Add(recNpcAttackPatternTable.Condition8);

        if (!string.IsNullOrEmpty(recNpcAttackPatternTable.Condition9))
            conditions.Add(recNpcAttackPatternTable.Condition9);

        if (!string.IsNullOrEmpty(recNpcAttackPatternTable.Condition10))
            conditions.Add(recNpcAttackPatternTable.Condition10);

        return conditions;
    }
}
