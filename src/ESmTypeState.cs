/// <summary>
/// KFSM state IDs of the summon kinds.
/// </summary>
public enum ESmTypeState
{
	MC_Rotate = 1,
	AOE_Attack = 2,
	MC_Action_Fire = 3,
}
