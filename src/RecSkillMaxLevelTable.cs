/*
 * One row mapping a TID to a max level byte, plus a MemberwiseClone copy.
 */
using LitJson;

public class RecSkillMaxLevelTable
{
	public int TID;
	public byte MaxLevel;

	// deep copy
	public RecSkillMaxLevelTable Clone ()
	{
		RecSkillMaxLevelTable clone = (RecSkillMaxLevelTable) base.MemberwiseClone ();
		return clone;
	}
}
