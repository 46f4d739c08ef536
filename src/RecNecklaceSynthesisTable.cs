/// <summary>
/// Holds one synthesis row with a Grade, an ItemTID, a ushort Rate and a uint Cost, like
/// RecHeadSynthesisTable without Class; Clone copies it shallowly.
/// </summary>
public class RecNecklaceSynthesisTable
{
    public int                      TID;
    public byte                     Grade;
    public int                      ItemTID;
    public ushort                   Rate;
    public uint                     Cost;

	public RecNecklaceSynthesisTable(){}

	public RecNecklaceSynthesisTable Clone()
	{
		return (RecNecklaceSynthesisTable)MemberwiseClone();
	}
}
