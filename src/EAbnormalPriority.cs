/// <summary>
/// Rank of an abnormal effect on one target: a higher one removes the lower ones, and a lower one
/// is refused while a higher one lasts. None takes no part.
/// </summary>
public enum EAbnormalPriority
{
	None = 0,
	Stun,
	KnockBack,
	Pull,
	Freeze,
	Float,
	KnockDown,
	MoveSpeedUD,
}
