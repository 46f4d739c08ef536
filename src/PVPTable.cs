using System.Collections.Generic;

/// <summary>
/// PvP modes keyed by TID; a mode is one PVPType with one member count.
/// </summary>
public class PVPTable : SingletonSD<PVPTable, int, RecPVPTable>
{
	public RecPVPTable GetRecord(int pvpType, int memberCount)
	{
		foreach (KeyValuePair<int, RecPVPTable> item in m_Table)
		{
			if (item.Value.PVPType == pvpType && item.Value.MemberCount == memberCount)
				return item.Value;
		}
		return null;
	}

	/// <summary>
	/// The first mode of the type, whatever its member count.
	/// </summary>
	public RecPVPTable GetTypeRecord(int pvpType)
	{
		foreach (KeyValuePair<int, RecPVPTable> item in m_Table)
		{
			if (item.Value.PVPType == pvpType)
				return item.Value;
		}
		return null;
	}

	/// <summary>
	/// Medals the first mode with this member count costs; 0 when there is none.
	/// </summary>
	public int GetMedalFromMemberCount(int memberCount)
	{
		foreach (KeyValuePair<int, RecPVPTable> item in m_Table)
		{
			if (item.Value.MemberCount == memberCount)
				return item.Value.NeedMedal;
		}
		return 0;
	}
}
