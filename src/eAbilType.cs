/// <summary>
/// Index of each stat in an ability array, numbered like KClient.ITEMOPTIONTYPE.
/// </summary>
public enum eAbilType
{
	스테HP = 1,
	스테MP,
	스테AP,
	스테SP,
	스테DP,
	스테MR,
	스킬공속,
	쿨감소,
	HP회복,
	MP회복,
	명중률DODGE,
	발동쿨타임,
}
