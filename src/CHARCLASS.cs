/// <summary>
/// Character class as stored in CharDisplayInfo.Class; COMMON marks items for every class.
/// </summary>
public enum CHARCLASS
{
	COMMON = Shared.eItemUseClass.Everything,
	CLASS_WARRIOR = 1,
	CLASS_WIZARD = 2,
	CLASS_ARCHER = 3,
	CLASS_ASSISSIN = 4,
}
