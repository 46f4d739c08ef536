/// <summary>
/// Skill table Kind of a recovery skill: what it restores.
/// </summary>
public enum ESRecoveryKind
{
	HP,
	MP,
}
