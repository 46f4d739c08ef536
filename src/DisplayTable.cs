using System.Collections.Generic;

/// <summary>
/// Chat display rows keyed by TID, one for each chat type and grade.
/// </summary>
public class DisplayTable : SingletonSD<DisplayTable, int, RecDisplayTable>
{
	/// <summary>
	/// The first row of the chat type and grade, or null.
	/// </summary>
	public RecDisplayTable GetRecord(int chatType, int grade)
	{
		foreach (KeyValuePair<int, RecDisplayTable> item in m_Table)
		{
			if (item.Value.Chat_Type == chatType && item.Value.Grade == grade)
				return item.Value;
		}
		return null;
	}
}
