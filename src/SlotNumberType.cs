/// <summary>
/// Skill equip positions; active skills take 1 to 3 and the passive slot is 4.
/// </summary>
public enum SlotNumberType
{
	Passive0 = 4,
}
