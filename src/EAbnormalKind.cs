/// <summary>
/// Abnormal table Kind. Each kind is one bit, so an Npc table AbnormalResist can hold several.
/// </summary>
public enum EAbnormalKind
{
	None = 0,
	Stun = 1,
	KnockBack = 2,
	DotDamage = 4,
	MoveSpeedUD = 8,
	Float = 16,
	Pull = 32,
	Freeze = 64,
	KnockDown = 128,
	NoMove = 256,
	DotHealing = 512,
}
