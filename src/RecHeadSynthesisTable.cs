/// <summary>
/// Holds one synthesis row that pairs a Grade and Class with an ItemTID, a ushort Rate and a uint
/// Cost; Clone returns a shallow MemberwiseClone copy.
/// </summary>
public class RecHeadSynthesisTable
{
    public int                      TID;                                // PK
    public byte                     Grade;                              // Grade
    public byte                     Class;                              // Class
    public int                      ItemTID;                            // ItemTID
    public ushort                   Rate;                               // Rate
    public uint                     Cost;                               // Cost

	public RecHeadSynthesisTable(){}

	public RecHeadSynthesisTable Clone()
	{
		return (RecHeadSynthesisTable)MemberwiseClone();
	}
}
