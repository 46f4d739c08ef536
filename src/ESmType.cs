/// <summary>
/// Summon table Type.
/// </summary>
public enum ESmType
{
	PoisonCircle,
	EffectArea,
	EffectAct,
	Tornado,
	MachineGun,
}
