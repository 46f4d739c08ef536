/// <summary>
/// Log channel.
/// </summary>
public enum ELogID
{
	Skill = 0,
	Skill_Player,
	Skill_Mob,
	Skill_Pet,
	Skill_Entity,
	Skill_Summon,
}
