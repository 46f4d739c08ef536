using System.Collections.Generic;

/// <summary>
/// Pet experience rows keyed by TID, one for each level and grade.
/// </summary>
public class PetExpTable : SingletonSD<PetExpTable, int, RecPetExpTable>
{
	/// <summary>
	/// The row of the level and grade, or null.
	/// </summary>
	public RecPetExpTable GetRecord(int level, int grade)
	{
		foreach (KeyValuePair<int, RecPetExpTable> item in m_Table)
		{
			if (item.Value.Level == level && item.Value.Grade == grade)
				return item.Value;
		}
		return null;
	}
}
