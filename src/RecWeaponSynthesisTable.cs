/*
 * One weapon synthesis row of grade, class, item, rate and cost, plus a MemberwiseClone copy.
 */
using LitJson;

public class RecWeaponSynthesisTable
{
	public int TID;
	public byte Grade;
	public byte Class;
	public int ItemTID;
	public ushort Rate;
	public uint Cost;

	// deep copy
	public RecWeaponSynthesisTable Clone ()
	{
		RecWeaponSynthesisTable clone = (RecWeaponSynthesisTable) base.MemberwiseClone ();
		return clone;
	}
}
