using System.Collections.Generic;

/// <summary>
/// Items a raid stage can drop, keyed by TID.
/// </summary>
public class RaidResultTable : SingletonSD<RaidResultTable, int, RecRaidResultTable>
{
	/// <summary>
	/// The item records the raid stage drops; drops with no item record are left out.
	/// </summary>
	public List<RecItemTable> GetRecordByItem(int raidContentsTID)
	{
		List<RecItemTable> recList = new List<RecItemTable>();
		foreach (KeyValuePair<int, RecRaidResultTable> item in m_Table)
		{
			if (item.Value.BookDetail != raidContentsTID)
				continue;

			RecItemTable recItem = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(item.Value.PetItem);
			if (recItem != null)
				recList.Add(recItem);
		}
		return recList;
	}
}
