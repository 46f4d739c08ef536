/// <summary>
/// Level each content unlocks at; every level is read from the row keyed 1.
/// </summary>
public class ContentsUseLevelTable : SingletonSD<ContentsUseLevelTable, int, RecContentsUseLevelTable>
{
	/// <summary>
	/// True when the character's level reaches the mode's unlock level. A mode with no level
	/// column, or a missing row, is not unlocked.
	/// </summary>
	public static bool CheckLevel(GAMENETMODE mode)
	{
		RecContentsUseLevelTable record = Ins.GetRecord(1);
		if (record == null)
			return false;

		int level = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level;
		switch (mode)
		{
			case GAMENETMODE.MODE_INFINITYTOWER:	return level >= record.UseInfinityTower;
			case GAMENETMODE.MODE_PVP:				return level >= record.UsePVP;
			case GAMENETMODE.MODE_RAID:				return level >= record.UseRaid;
		}
		return false;
	}
}
