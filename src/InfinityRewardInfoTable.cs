using System.Collections.Generic;

/// <summary>
/// Infinity tower rewards keyed by TID, by class, level and the floor they need.
/// </summary>
public class InfinityRewardInfoTable : SingletonSD<InfinityRewardInfoTable, int, RecInfinityRewardInfoTable>
{
	/// <summary>
	/// The reward of the class and level with the highest NeedStage the floor reaches, or null.
	/// </summary>
	public RecInfinityRewardInfoTable GetRecord(int charClass, int levelNo, int stage)
	{
		RecInfinityRewardInfoTable record = null;
		foreach (KeyValuePair<int, RecInfinityRewardInfoTable> item in m_Table)
		{
			if (item.Value.Class == charClass && item.Value.LevelNo == levelNo && item.Value.NeedStage <= stage)
			{
				if (record == null || item.Value.NeedStage > record.NeedStage)
					record = item.Value;
			}
		}
		return record;
	}

	/// <summary>
	/// The reward of the class and level with the lowest NeedStage, or null.
	/// </summary>
	public RecInfinityRewardInfoTable GetRecordByLowRewardGainStage(int charClass, int levelNo)
	{
		RecInfinityRewardInfoTable record = null;
		foreach (KeyValuePair<int, RecInfinityRewardInfoTable> item in m_Table)
		{
			if (item.Value.Class == charClass && item.Value.LevelNo == levelNo)
			{
				if (record == null || item.Value.NeedStage < record.NeedStage)
					record = item.Value;
			}
		}
		return record;
	}
}
