/// <summary>
/// Mode of the skill tree screen.
/// </summary>
public enum ESkillTreeState
{
	Normal = 0,
	VirtualLearn,
	VirtualEquip,
}
