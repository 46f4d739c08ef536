/// <summary>
/// Skill table Type, also the skill tree group.
/// </summary>
public enum ESkillType
{
	Active = 1,
	Passive = 2,
	Recovery,
	Toggle,
}
