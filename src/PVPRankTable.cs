using System.Collections.Generic;

/// <summary>
/// PvP league rewards, keyed by their position in the data. RewardType 1 rows reward a rank,
/// 2 a top percentage and 3 a count of games played.
/// </summary>
public class PVPRankTable : SingletonSD<PVPRankTable, int, RecPVPRankTable>
{
	/// <summary>
	/// The rank and percentage rewards of the PvP type.
	/// </summary>
	public List<RecPVPRankTable> GetTableListByOneTwo(int pvpType)
	{
		List<RecPVPRankTable> recList = new List<RecPVPRankTable>();
		foreach (KeyValuePair<int, RecPVPRankTable> item in m_Table)
		{
			if (item.Value.PVPType == pvpType && (item.Value.RewardType == 1 || item.Value.RewardType == 2))
				recList.Add(item.Value);
		}
		return recList;
	}

	/// <summary>
	/// The games-played rewards of the PvP type.
	/// </summary>
	public List<RecPVPRankTable> GetTableListByThree(int pvpType)
	{
		List<RecPVPRankTable> recList = new List<RecPVPRankTable>();
		foreach (KeyValuePair<int, RecPVPRankTable> item in m_Table)
		{
			if (item.Value.PVPType == pvpType && item.Value.RewardType == 3)
				recList.Add(item.Value);
		}
		return recList;
	}
}
