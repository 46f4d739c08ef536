using KClient;

/// <summary>
/// Enchant variable row that also picks its column by item option type.
/// </summary>
public class RecExItemEnchantVariableTable : RecItemEnchantVariableTable
{
	/// <summary>
	/// The variable for the option type's stat; 0 for a type with no column.
	/// </summary>
	public uint GetItemEnchantVariable(ITEMOPTIONTYPE optionType)
	{
		switch (optionType)
		{
			case ITEMOPTIONTYPE.HP:		return HP;
			case ITEMOPTIONTYPE.MP:		return MP;
			case ITEMOPTIONTYPE.AP:		return AP;
			case ITEMOPTIONTYPE.SP:		return SP;
			case ITEMOPTIONTYPE.DP:		return DP;
			case ITEMOPTIONTYPE.MR:		return MR;
			case ITEMOPTIONTYPE.CR:		return CR;
			case ITEMOPTIONTYPE.CD:		return CD;
			case ITEMOPTIONTYPE.HPR:	return HPRegen;
			case ITEMOPTIONTYPE.MPR:	return MPRegen;
			case ITEMOPTIONTYPE.SD:		return SD;
			case ITEMOPTIONTYPE.CT:		return CoolTime;
		}
		return 0;
	}
}
