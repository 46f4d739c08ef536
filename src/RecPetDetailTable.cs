/*
 * One pet detail row as public fields; Clone copies every field into a new object with
 * MemberwiseClone.
 */
using System;
using LitJson;

public class RecPetDetailTable
{
	public int TID;
	public int PetTID;
	public byte Type;
	public ushort LevelGID;
	public byte PasSkCnt;
	public int PasSkill1;
	public int PasSkill2;
	public int PasSkill3;

	// deep copy
	public RecPetDetailTable Clone ()
	{
		RecPetDetailTable clone = (RecPetDetailTable) base.MemberwiseClone ();
		return clone;
	}
}
