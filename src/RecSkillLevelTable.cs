/*
 * One skill level row of class, skill type, slot, group, level, the skill TID, and the required
 * character level and points, plus a MemberwiseClone copy.
 */
using LitJson;

public class RecSkillLevelTable
{
	public int TID;
	public byte Class;
	public byte SkillType;
	public byte SlotNum;
	public byte SkillGroup;
	public byte SkillLevel;
	public int SkillTID;
	public byte AcquirePcLevel;
	public byte NeedSkillPoint;

	// deep copy
	public RecSkillLevelTable Clone ()
	{
		RecSkillLevelTable clone = (RecSkillLevelTable) base.MemberwiseClone ();
		return clone;
	}
}
