/// <summary>
/// Kind of an object that takes part in play; event keys and attack messages carry it.
/// </summary>
public enum CHARACTER_TYPE
{
	NONE = 0,
	PLAYER = 1,
	MOB,
	PET,
	SUMMON,
	ENTITY,
	UI,
	SYSTEM,
}
