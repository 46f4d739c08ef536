/*
 * One weapon gacha row of type, class, grade, item and rate, plus a MemberwiseClone copy.
 */
using System;
using LitJson;

public class RecWeaponGachaTable
{
	public int TID;
	public int Type;
	public byte Class;
	public byte Grade;
	public int ItemTID;
	public ushort Rate;

	// deep copy
	public RecWeaponGachaTable Clone ()
	{
		RecWeaponGachaTable clone = (RecWeaponGachaTable) base.MemberwiseClone ();
		return clone;
	}
}
