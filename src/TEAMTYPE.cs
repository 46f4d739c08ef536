/// <summary>
/// PvP team, as in DisplayCharInfo.PvPTeam and the batch group ids.
/// </summary>
public enum TEAMTYPE
{
	NONE = 0,
	BLUE = 1,
	RED = 2,
}
