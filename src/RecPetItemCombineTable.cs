/*
 * One pet item combine row: a finished item, a gold cost and three material item and count pairs,
 * plus a MemberwiseClone copy.
 */
using LitJson;

public class RecPetItemCombineTable
{
	public int TID;
	public int FinishItem;
	public uint NeedGold;
	public int MaterialItem1;
	public byte MaterialCount1;
	public int MaterialItem2;
	public byte MaterialCount2;
	public int MaterialItem3;
	public byte MaterialCount3;

	// deep copy
	public RecPetItemCombineTable Clone ()
	{
		RecPetItemCombineTable clone = (RecPetItemCombineTable) base.MemberwiseClone ();
		return clone;
	}
}
