using System.Collections.Generic;

/// <summary>
/// The items each pet is made from, keyed by TID.
/// </summary>
public class PetCreateTable : SingletonSD<PetCreateTable, int, RecPetCreateTable>
{
	public RecPetCreateTable GetRecordByPetTID(int petTID)
	{
		foreach (KeyValuePair<int, RecPetCreateTable> item in m_Table)
		{
			if (item.Value.PetTID == petTID)
				return item.Value;
		}
		return null;
	}

	/// <summary>
	/// True when the pet cannot be made from items: no record, or all six item TIDs empty.
	/// </summary>
	public bool IsGocha(RecPetCreateTable record)
	{
		if (record == null)
			return true;

		return record.ItemTID1 <= 0 && record.ItemTID2 <= 0 && record.ItemTID3 <= 0
			&& record.ItemTID4 <= 0 && record.ItemTID5 <= 0 && record.ItemTID6 <= 0;
	}
}
