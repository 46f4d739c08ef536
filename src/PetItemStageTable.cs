using System.Collections.Generic;

/// <summary>
/// Stages that drop each pet item, keyed by TID.
/// </summary>
public class PetItemStageTable : SingletonSD<PetItemStageTable, int, RecPetItemStageTable>
{
	public List<RecPetItemStageTable> GetStageList(int petItemTID)
	{
		List<RecPetItemStageTable> recList = new List<RecPetItemStageTable>();
		foreach (KeyValuePair<int, RecPetItemStageTable> item in m_Table)
		{
			if (item.Value.PetItem == petItemTID)
				recList.Add(item.Value);
		}
		return recList;
	}
}
