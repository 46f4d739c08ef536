/*
 * One pet item stage row of book detail, item and rate, plus a MemberwiseClone copy.
 */
using LitJson;

public class RecPetItemStageTable
{
	public int TID;
	public int BookDetail;
	public int PetItem;
	public ushort Rate;

	// deep copy
	public RecPetItemStageTable Clone ()
	{
		RecPetItemStageTable clone = (RecPetItemStageTable) base.MemberwiseClone ();
		return clone;
	}
}
