/// <summary>
/// Which table an action's TID belongs to.
/// </summary>
public enum EAttackSystemType
{
	None = 0,
	Attack,
	Skill,
}
