using System.Collections.Generic;

/// <summary>
/// Item sets keyed by TID, each of up to four item TIDs for one class.
/// </summary>
public class ItemSetOptionTable : SingletonSD<ItemSetOptionTable, int, RecItemSetOptionTable>
{
	/// <summary>
	/// True when a set of the class holds the item; setNumber is then that set's TID, else 0.
	/// </summary>
	public bool IsHave(int charClass, int itemTID, out int setNumber)
	{
		foreach (KeyValuePair<int, RecItemSetOptionTable> item in m_Table)
		{
			RecItemSetOptionTable record = item.Value;
			if (record.Class != charClass)
				continue;

			if (record.ItemTID1 == itemTID || record.ItemTID2 == itemTID
				|| record.ItemTID3 == itemTID || record.ItemTID4 == itemTID)
			{
				setNumber = record.TID;
				return true;
			}
		}

		setNumber = 0;
		return false;
	}
}
