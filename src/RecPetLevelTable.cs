/*
 * One pet level stat row; ASf exposes the double AS as a float, narrowing it on read and widening
 * it back on write.
 */
using LitJson;

public class RecPetLevelTable
{
	public int TID;
	public ushort GroupID;
	public byte Level;
	public uint HP;
	public ushort AP;
	public ushort SP;
	public ushort DP;
	public ushort MR;
	public ushort CR;
	public ushort CD;
	public double AS;

	// deep copy
	public RecPetLevelTable Clone ()
	{
		RecPetLevelTable clone = (RecPetLevelTable) base.MemberwiseClone ();
		return clone;
	}

	// property
	public float ASf { get { return (float)AS; } set { AS = value; } }
}
