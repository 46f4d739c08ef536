using System.Collections.Generic;

/// <summary>
/// Error messages keyed by TID, each for one server error Code.
/// </summary>
public class DisplayErrorTable : SingletonSD<DisplayErrorTable, int, RecDisplayErrorTable>
{
	/// <summary>
	/// The first row for the error code, or null.
	/// </summary>
	public RecDisplayErrorTable GetRecordByErrorCode(int code)
	{
		foreach (KeyValuePair<int, RecDisplayErrorTable> item in m_Table)
		{
			if (item.Value.Code == code)
				return item.Value;
		}
		return null;
	}
}
