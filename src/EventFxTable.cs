using System.Collections.Generic;

/// <summary>
/// Effects played by animation events, keyed by TID. A row's OriginTID is read by its Type.
/// </summary>
public class EventFxTable : SingletonSD<EventFxTable, int, RecEventFxTable>
{
	/// <summary>
	/// The first row of the type for the origin TID, or null.
	/// </summary>
	public RecEventFxTable GetRecord(int type, int originTID)
	{
		foreach (KeyValuePair<int, RecEventFxTable> item in m_Table)
		{
			if (item.Value.Type == type && item.Value.OriginTID == originTID)
				return item.Value;
		}
		return null;
	}
}
