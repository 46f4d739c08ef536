/// <summary>
/// Npc table Type: a fighting enemy or an entity object.
/// </summary>
public enum eMonsterType
{
	ENEMY = 1,
	ENTITY = 2,
}
