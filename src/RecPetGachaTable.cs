/*
 * One pet gacha row of type, grade, pet and rate, plus a MemberwiseClone copy.
 */
using System;
using LitJson;

public class RecPetGachaTable
{
	public int TID;
	public int Type;
	public byte Grade;
	public int PetTID;
	public ushort Rate;

	// deep copy
	public RecPetGachaTable Clone ()
	{
		RecPetGachaTable clone = (RecPetGachaTable) base.MemberwiseClone ();
		return clone;
	}
}
