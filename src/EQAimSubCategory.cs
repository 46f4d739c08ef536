/// <summary>
/// Sub category of a quest aim (QuestAimTable.SubCategory). Class aims use the same values for the
/// four classes.
/// </summary>
public enum EQAimSubCategory
{
	Stage_SingleEnter = 1,
	Stage_SingleClear = 2,
	Stage_MultiPlayEnter = 3,
	Class_CreateAssissin = 4,
}
