/// <summary>
/// Screen a quest sends the player to (QuestTable.GoalPlace).
/// </summary>
public enum EGoalPlace
{
	Stage = 1,
	Character,
	InfinityTower,
	Inventory,
	PetInventory,
}
