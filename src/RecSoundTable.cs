/*
 * One sound row with a type, kind, condition, loop flag, file name and double volume, read as a
 * float through volume.
 */
using System;
using LitJson;

public class RecSoundTable
{
	/// <summary>
	/// TID is a string here, unlike the int keys in most records in this document.
	/// </summary>
	public string TID;
	public byte Type;
	public string Kind;
	public string Condition;
	public byte IsLoop;
	public string SndName;
	public double Volume;
	public string Comment;
	public string Desc;

	// deep copy
	public RecSoundTable Clone ()
	{
		RecSoundTable clone = (RecSoundTable) base.MemberwiseClone ();
		return clone;
	}

	// property
	public float volume { get { return (float)Volume; } set { Volume = value; } }
}
