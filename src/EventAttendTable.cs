using System.Collections.Generic;

/// <summary>
/// Attendance rewards keyed by TID, one row a day.
/// </summary>
public class EventAttendTable : SingletonSD<EventAttendTable, int, RecEventAttendTable>
{
	/// <summary>
	/// The rows keyed by their Day instead; with two rows for one day the later TID wins.
	/// </summary>
	public SortedDictionary<uint, RecEventAttendTable> GetCompactList()
	{
		SortedDictionary<uint, RecEventAttendTable> compactList = new SortedDictionary<uint, RecEventAttendTable>();
		foreach (KeyValuePair<int, RecEventAttendTable> item in m_Table)
		{
			compactList[item.Value.Day] = item.Value;
		}
		return compactList;
	}
}
