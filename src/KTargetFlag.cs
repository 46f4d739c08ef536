/// <summary>
/// Attack table Target bits: which kinds of character a basic attack may hit.
/// </summary>
public enum KTargetFlag
{
	Player = 1,
	Pet = 2,
	Summon = 4,
	Enemy = 8,
	Entity = 16,
	Me = 32,
}
