/*
 * Static filters that each scan a caller-supplied list of animation event records and return a new
 * list of the records matching one field.
 */
using System;
using System.Collections.Generic;

public class AnimationEventTable : SingletonLST< AnimationEventTable,RecAnimationEventTable >
{
	/// <summary>
	/// Compares the byte Type exactly and returns an empty list, not null, when nothing matches; a
	/// null table throws.
	/// </summary>
	public static List< RecAnimationEventTable > FindRecordsByType( List< RecAnimationEventTable > table, byte type )
	{
		return table.FindAll( recAnimationEventTable =>
            recAnimationEventTable.Type == type );
	}

    public static List<RecAnimationEventTable> FindRecordsByTypeTID(List<RecAnimationEventTable> table, string typeTID)
    {
        return table.FindAll(recAnimationEventTable =>
            recAnimationEventTable.TypeTID == typeTID);
    }

    public static List<RecAnimationEventTable> FindRecordsByClip(List<RecAnimationEventTable> table, string clip)
    {
        return table.FindAll(recAnimationEventTable =>
            recAnimationEventTable.Clip == clip);
    }
}
