using System.Collections.Generic;

/// <summary>
/// Item option groups keyed by TID; a set's groups share its SetTID, one for each piece count.
/// </summary>
public class ItemOptionGroupTable : SingletonSD<ItemOptionGroupTable, int, RecItemOptionGroupTable>
{
	/// <summary>
	/// The group the set gives at this piece count, or null.
	/// </summary>
	public RecItemOptionGroupTable GetRecord(int setTID, int setCount)
	{
		foreach (KeyValuePair<int, RecItemOptionGroupTable> item in m_Table)
		{
			if (item.Value.SetTID == setTID && item.Value.SetCount == setCount)
				return item.Value;
		}
		return null;
	}
}
