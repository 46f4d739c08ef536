/// <summary>
/// KFSM state ID every summon starts with.
/// </summary>
public enum ESmState
{
	None = 0,
}
