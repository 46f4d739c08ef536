using System;
using LitJson;

/// <summary>
/// Armor gacha weight for one class and grade.
/// </summary>
public class RecArmorGachaTable
{
	public int TID;
	public int Type;
	public byte Class;
	public byte Grade;
	public int ItemTID;
	public ushort Rate;

	// deep copy
	public RecArmorGachaTable Clone ()
	{
		RecArmorGachaTable clone = (RecArmorGachaTable) base.MemberwiseClone ();
		return clone;
	}
}
