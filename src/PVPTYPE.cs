/// <summary>
/// PvP kind (PVPTable.Type).
/// </summary>
public enum PVPTYPE
{
	PETPVP = 2,
}
