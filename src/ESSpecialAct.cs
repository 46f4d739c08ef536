/// <summary>
/// Skill table SpecialAct: a move the caster makes with the skill.
/// </summary>
public enum ESSpecialAct
{
	Dash = 1,
	BackDash = 2,
}
