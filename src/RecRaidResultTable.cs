/*
 * One raid result row of book detail, pet item and rate, plus a MemberwiseClone copy.
 */
using LitJson;

public class RecRaidResultTable
{
	public int TID;
	public int BookDetail;
	public int PetItem;
	public ushort Rate;

	// deep copy
	public RecRaidResultTable Clone ()
	{
		RecRaidResultTable clone = (RecRaidResultTable) base.MemberwiseClone ();
		return clone;
	}
}
