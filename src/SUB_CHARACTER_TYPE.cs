/// <summary>
/// Finer kind of a character: bots and the summon shapes.
/// </summary>
public enum SUB_CHARACTER_TYPE
{
	NONE = 0,
	PLAYER_Bot,
	PET_Bot,
	SUMMON_PoisonCircle,
	SUMMON_EffectArea,
	SUMMON_EffectAct,
	SUMMON_Tornado,
}
