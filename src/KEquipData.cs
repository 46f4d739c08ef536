/// <summary>
/// Equip position of an owned item; NONE is an item left in the inventory.
/// </summary>
public class KEquipData
{
	public enum EQUIP_POS
	{
		NONE = Shared.eItemPosition.Inven,
	}
}
