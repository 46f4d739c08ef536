using System.Collections.Generic;

/// <summary>
/// Story script lines keyed by TID; the lines of one scene share a ScGroup.
/// </summary>
public class ScriptTable : SingletonSD<ScriptTable, int, RecScriptTable>
{
	/// <summary>
	/// The lines of the group in TID order; empty when the group has none.
	/// </summary>
	public List<RecScriptTable> GetRecordsByGroupTID(int groupTID)
	{
		List<RecScriptTable> recList = new List<RecScriptTable>();
		foreach (KeyValuePair<int, RecScriptTable> item in m_Table)
		{
			if (item.Value.ScGroup == groupTID)
				recList.Add(item.Value);
		}
		return recList;
	}
}
