/*
 * One pet return row of grade, level and stone count, plus a MemberwiseClone copy.
 */
using LitJson;

public class RecPetReturnTable
{
	public int TID;
	public byte Grade;
	public byte Level;
	public byte StoneCnt;

	// deep copy
	public RecPetReturnTable Clone ()
	{
		RecPetReturnTable clone = (RecPetReturnTable) base.MemberwiseClone ();
		return clone;
	}
}
