/*
 * One skill unlock row of skill type, slot, and unlocked and condition skill group IDs, plus a
 * MemberwiseClone copy.
 */
using LitJson;

public class RecSkillUnlockTable
{
	public int TID;
	public byte SkillType;
	public byte SlotNum;
	public ushort UnlockSkillGroupID;
	public ushort ConditionSkillGroupID;

	// deep copy
	public RecSkillUnlockTable Clone ()
	{
		RecSkillUnlockTable clone = (RecSkillUnlockTable) base.MemberwiseClone ();
		return clone;
	}
}
