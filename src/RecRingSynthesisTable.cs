/*
 * One ring synthesis row of grade, item, rate and cost, plus a MemberwiseClone copy.
 */
using LitJson;

public class RecRingSynthesisTable
{
	public int TID;
	public byte Grade;
	public int ItemTID;
	public ushort Rate;
	public uint Cost;

	// deep copy
	public RecRingSynthesisTable Clone ()
	{
		RecRingSynthesisTable clone = (RecRingSynthesisTable) base.MemberwiseClone ();
		return clone;
	}
}
