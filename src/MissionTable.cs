using System.Collections.Generic;

/// <summary>
/// Missions keyed by TID; the missions of one book stage share a MissionGID.
/// </summary>
public class MissionTable : SingletonSD<MissionTable, int, RecMissionTable>
{
	public List<RecMissionTable> GetList_Mission(int missionGID)
	{
		List<RecMissionTable> recList = new List<RecMissionTable>();
		foreach (KeyValuePair<int, RecMissionTable> item in m_Table)
		{
			if (item.Value.MissionGID == missionGID)
				recList.Add(item.Value);
		}
		return recList;
	}
}
