/*
 * One shop row of item type, category, price, bonus and item, with a localized description
 * property.
 */
using LitJson;

public class RecShopTable
{
	public int TID;
	public ushort ItemType;
	public byte Category;
	public byte BuyType;
	public uint PurchasePrice;
	public string USDDisplay;
	public uint BonusPer;
	public int MID;
	public byte Class;
	public int ItemTID;
	/// <summary>
	/// Desc does not read this field; it fetches the Shop table's Desc column for this TID.
	/// </summary>
	public string desc;

	// deep copy
	public RecShopTable Clone ()
	{
		RecShopTable clone = (RecShopTable) base.MemberwiseClone ();
		return clone;
	}


	// property
	public string Desc { get { return Singleton<KLangManager>.Ins.GetData_Table( "Shop", this.TID.ToString(), "Desc" ); } }
}
