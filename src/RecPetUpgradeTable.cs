/*
 * One pet upgrade row keyed by GroupTID rather than TID, with three socket values and a
 * MemberwiseClone copy.
 */
using LitJson;

public class RecPetUpgradeTable
{
	public int GroupTID;
	public ushort AcquireType;
	public ushort AcquireRate;
	public ushort Socket_0;
	public ushort Socket_1;
	public ushort Socket_2;

	// deep copy
	public RecPetUpgradeTable Clone ()
	{
		RecPetUpgradeTable clone = (RecPetUpgradeTable) base.MemberwiseClone ();
		return clone;
	}
}
