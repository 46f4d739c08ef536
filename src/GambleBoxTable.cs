using System.Collections.Generic;

/// <summary>
/// Gamble box contents keyed by TID; the rows of one box share a Group.
/// </summary>
public class GambleBoxTable : SingletonSD<GambleBoxTable, int, RecGambleBoxTable>
{
	/// <summary>
	/// The first row of the group, or null.
	/// </summary>
	public RecGambleBoxTable GetRecordByGID(int groupID)
	{
		foreach (KeyValuePair<int, RecGambleBoxTable> item in m_Table)
		{
			if (item.Value.Group == groupID)
				return item.Value;
		}
		return null;
	}
}
