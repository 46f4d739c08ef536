/*
 * Adds linear-scan queries to the int-keyed item experience table, matching records on group and
 * rarity and, where asked, level.
 */
using System.Collections.Generic;

public class ItemExpTable : SingletonSD< ItemExpTable, int, RecItemExpTable >
{
	/// <summary>
	/// Decides on the first record matching Kind, Rare and Level: Exp 0 means max level, any other
	/// Exp gives false, and no match gives false.
	/// </summary>
	public bool IsMaxLevel( byte Kind, byte Rare, byte Level ) {
		foreach( KeyValuePair< int, RecItemExpTable > item in m_Table ) {
			if( item.Value.Group == Kind &&
				item.Value.Rare == Rare &&
				item.Value.Level == Level ) {

				if( item.Value.Exp == 0 ) return true;

				return false;
			}
		}

		return false;
	}

	/// <summary>
	/// Counts records with this group and rarity, so five level rows for one pair yield 5; no match
	/// yields 0.
	/// </summary>
	public int GetEnchantMax( uint groupID, byte rare ) {
		int maxEnchantLv = 0;

		foreach( KeyValuePair< int, RecItemExpTable > item in m_Table ) {
			if( item.Value.Group == groupID &&
				item.Value.Rare == rare ) {

				maxEnchantLv++;
			}
		}
		
		return maxEnchantLv;
	}

	/// <summary>
	/// Returns the first record matching all three keys, or null.
	/// </summary>
	public RecItemExpTable GetRecord ( uint groupID, byte rare, byte level )
	{
		foreach( KeyValuePair<int, RecItemExpTable> item in m_Table ) {
			if( item.Value.Group == groupID &&
				item.Value.Rare == rare &&
				item.Value.Level == level ) {
				return item.Value;
			}
		}
		return null;
	}
}
