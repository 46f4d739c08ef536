/*
 * One quest aim row naming a referenced table, TID and count, plus a MemberwiseClone copy.
 */
using LitJson;

public class RecQuestAimTable
{
	public int TID;
	public int GroupID;
	public byte Category;
	public byte SubCategory;
	public byte RefTable;
	public int RefTID;
	public byte RefCount;

	// deep copy
	public RecQuestAimTable Clone ()
	{
		RecQuestAimTable clone = (RecQuestAimTable) base.MemberwiseClone ();
		return clone;
	}
}
