/// <summary>
/// How an enemy was struck: basic attack, skill or damage over time.
/// </summary>
public enum ATTACKTYPE
{
	None = 0,
	Attack,
	Skill,
	Dot,
}
