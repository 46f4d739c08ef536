/// <summary>
/// Rule that opens a quest (QuestTable.OpenQualify).
/// </summary>
public enum EOpenQualify
{
	Level = 1,
	StageClear,
	Class,
}
