/// <summary>
/// Table a quest aim's RefTID points into (QuestAimTable.RefTable).
/// </summary>
public enum EQAimRefTable
{
	NpcTable = 1,
	BookDetailTable,
	PcBaseTable,
	PetTable,
	InfinityTowerTable,
	ItemTable,
}
