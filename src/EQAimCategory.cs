/// <summary>
/// Category of a quest aim (QuestAimTable.Category).
/// </summary>
public enum EQAimCategory
{
	Pet = 1,
	Item,
	Class,
	Stage,
	Mob,
}
