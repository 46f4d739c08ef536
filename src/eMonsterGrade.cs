/// <summary>
/// Npc table Grade: sets the shadow size and the HP bar an enemy gets.
/// </summary>
public enum eMonsterGrade
{
	EMPTY = 0,
	NORMAL,
	ELITE,
	BOSS,
	RAID,
}
