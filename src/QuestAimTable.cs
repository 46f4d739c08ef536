using System.Collections.Generic;

/// <summary>
/// Quest aims keyed by TID; the aims of one quest share a GroupID.
/// </summary>
public class QuestAimTable : SingletonSD<QuestAimTable, int, RecQuestAimTable>
{
	public List<RecQuestAimTable> GetList(int groupID)
	{
		List<RecQuestAimTable> recList = new List<RecQuestAimTable>();
		foreach (KeyValuePair<int, RecQuestAimTable> item in m_Table)
		{
			if (item.Value.GroupID == groupID)
				recList.Add(item.Value);
		}
		return recList;
	}

	public int GetAimCount(int groupID)
	{
		return GetList(groupID).Count;
	}
}
