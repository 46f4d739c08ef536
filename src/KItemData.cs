/// <summary>
/// Item kinds an item slot tells apart by the table's Type. A gem is the jewel stone item type;
/// the skill stone matches no type the server sends.
/// </summary>
public class KItemData
{
	public enum ITEM_TYPE
	{
		PCKG_SKILL_STONE,
		PCKG_GEM = Shared.eItemType.JemStone,
	}
}
