/// <summary>
/// Kind of a cheat item (CheatBaseItemTable.CheatType).
/// </summary>
public enum CheatType
{
	CHEAT_TYPE_REWARD_PET = 1,
}
