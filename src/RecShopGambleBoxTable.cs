/*
 * One shop gamble box row of group, box type, name, item type, value, level and icon, plus a
 * MemberwiseClone copy.
 */
using LitJson;

public class RecShopGambleBoxTable
{
	public int TID;
	public ushort Group;
	public byte BoxType;
	public string Name;
	public byte ItemType;
	public int Value;
	public byte Level;
	public string BoxIcon;

	// deep copy
	public RecShopGambleBoxTable Clone ()
	{
		RecShopGambleBoxTable clone = (RecShopGambleBoxTable) base.MemberwiseClone ();
		return clone;
	}
}
