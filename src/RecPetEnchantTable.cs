/*
 * One pet enchant row as public fields; Clone returns a new instance whose fields are copied by
 * MemberwiseClone.
 */
using LitJson;

public class RecPetEnchantTable
{
	public int TID;
	public int Grade;
	public byte Enchant;
	public uint StoneCount;
	public uint StatUp;
	public uint GoldCost;

	// deep copy
	public RecPetEnchantTable Clone ()
	{
		RecPetEnchantTable clone = (RecPetEnchantTable) base.MemberwiseClone ();
		return clone;
	}
}
