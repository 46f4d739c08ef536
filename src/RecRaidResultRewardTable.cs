/*
 * One raid result reward row with a character level range, an order, a gacha type, an item and a
 * rate, plus a MemberwiseClone copy.
 */
using LitJson;

public class RecRaidResultRewardTable
{
	public int TID;
	public int BookDetail;
	public byte PC_MinLv;
	public byte PC_MaxLv;
	public byte Order;
	public byte GachaType;
	public int ItemTID;
	public ushort Rate;

	// deep copy
	public RecRaidResultRewardTable Clone ()
	{
		RecRaidResultRewardTable clone = (RecRaidResultRewardTable) base.MemberwiseClone ();
		return clone;
	}
}
