/// <summary>
/// Movement an attack makes its attacker do, taken from the skill's SpecialAct.
/// </summary>
public enum EActionAttack
{
	None = 0,
	Dash = 1,
	BackDash = 2,
}
