/// <summary>
/// Kind of the game being played.
/// </summary>
public enum GAMENETMODE
{
	NONET = 0,
	MODE_SINGLE,
	MODE_MULTI,
	MODE_PVP,
	MODE_RAID,
	MODE_INFINITYTOWER,
	MODE_PETPVP,
	MODE_DAILYDUNGEON,
	TUTORIAL,
}
