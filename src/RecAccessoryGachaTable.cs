using System;
using LitJson;

/// <summary>
/// Accessory gacha weight for one class and grade.
/// </summary>
public class RecAccessoryGachaTable
{
	public int TID;
	public int Type;
	public byte Class;
	public byte Grade;
	public int ItemTID;
	public ushort Rate;

	// deep copy
	public RecAccessoryGachaTable Clone ()
	{
		RecAccessoryGachaTable clone = (RecAccessoryGachaTable) base.MemberwiseClone ();
		return clone;
	}
}
