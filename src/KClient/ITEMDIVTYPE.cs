namespace KClient
{
	/// <summary>
	/// Item division (ItemTable.Type).
	/// </summary>
	public enum ITEMDIVTYPE
	{
		EQUIP = 1,
		COSTUME,
		GOODS,
		GEM = Shared.eItemType.JemStone,
		PET = Shared.eItemType.Collection,
	}
}
