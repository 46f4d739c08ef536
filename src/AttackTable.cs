/*
 * Int-keyed attack record table with a linear lookup by AniPrefab.
 */
using System.Collections.Generic;

public class AttackTable : SingletonSD< AttackTable, int, RecAttackTable >
{
	/// <summary>
	/// Returns the first exact AniPrefab match in enumeration order, or null when none matches.
	/// </summary>
	public RecAttackTable GetRecord( string Name )
	{
		foreach( KeyValuePair< int, RecAttackTable > item in m_Table ) {
			if( item.Value.AniPrefab == Name ) {
				return item.Value;
			}
		}

		return null;
	}
}
