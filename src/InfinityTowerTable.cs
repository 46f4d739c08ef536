using System.Collections.Generic;

/// <summary>
/// Infinity tower floors keyed by TID.
/// </summary>
public class InfinityTowerTable : SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>
{
	/// <summary>
	/// The first floor row with this Stage number, or null.
	/// </summary>
	public RecInfinityTowerTable GetStageRecord(int stage)
	{
		foreach (KeyValuePair<int, RecInfinityTowerTable> item in m_Table)
		{
			if (item.Value.Stage == stage)
				return item.Value;
		}
		return null;
	}
}
