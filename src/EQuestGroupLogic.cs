/// <summary>
/// How the aims of a quest combine (QuestTable.GroupLogic): _2_AND succeeds on one aim, _3_MultiAND
/// needs all of them.
/// </summary>
public enum EQuestGroupLogic
{
	_2_AND = 2,
	_3_MultiAND = 3,
}
