using System.Collections.Generic;

/// <summary>
/// Guild grades keyed by TID, in ascending order of the points they need.
/// </summary>
public class GuildGradeTable : SingletonSD<GuildGradeTable, int, RecGuildGradeTable>
{
	/// <summary>
	/// The last grade in TID order whose accrued points the guild has reached, or null.
	/// </summary>
	public RecGuildGradeTable GetRecordByAccrueGuildPoint(int guildPoint)
	{
		RecGuildGradeTable record = null;
		foreach (KeyValuePair<int, RecGuildGradeTable> item in m_Table)
		{
			if (item.Value.AccrueGPoint <= guildPoint)
				record = item.Value;
		}
		return record;
	}
}
