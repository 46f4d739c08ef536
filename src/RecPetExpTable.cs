/*
 * One pet experience row as public fields, plus a Clone built on MemberwiseClone.
 */
using LitJson;

public class RecPetExpTable
{
	public int TID;
	public byte Grade;
	public byte Level;
	public uint Exp;
	public uint AccrueExp;

	// deep copy
	public RecPetExpTable Clone ()
	{
		RecPetExpTable clone = (RecPetExpTable) base.MemberwiseClone ();
		return clone;
	}
}
