using LitJson;

/// <summary>
/// Armor synthesis weight and cost for one grade and class.
/// </summary>
public class RecArmorSynthesisTable
{
	public int TID;
	public byte Grade;
	public byte Class;
	public int ItemTID;
	public ushort Rate;
	public uint Cost;

	// deep copy
	public RecArmorSynthesisTable Clone ()
	{
		RecArmorSynthesisTable clone = (RecArmorSynthesisTable) base.MemberwiseClone ();
		return clone;
	}
}
