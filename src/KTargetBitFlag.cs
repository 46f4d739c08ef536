/// <summary>
/// Skill table Target bits: whom a skill may reach.
/// </summary>
public enum KTargetBitFlag
{
	ME = 1,
	ENEMY = 2,
	PARTY = 4,
	MASTER = 8,
}
