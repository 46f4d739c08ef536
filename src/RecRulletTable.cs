/*
 * One roulette row of book detail, order, gacha type and rate, plus a MemberwiseClone copy.
 */
using LitJson;

public class RecRulletTable
{
	public int TID;
	public int BookDetail;
	public byte Order;
	public byte GachaType;
	public uint Rate;

	// deep copy
	public RecRulletTable Clone ()
	{
		RecRulletTable clone = (RecRulletTable) base.MemberwiseClone ();
		return clone;
	}
}
