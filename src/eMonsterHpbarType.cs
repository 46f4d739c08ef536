/// <summary>
/// Npc table HpbarType.
/// </summary>
public enum eMonsterHpbarType
{
	HIDDEN = 0,
}
