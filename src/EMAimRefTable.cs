/// <summary>
/// Table a mission aim's RefTID points into (MissionAimTable.RefTable).
/// </summary>
public enum EMAimRefTable
{
	NpcTable = 1,
}
