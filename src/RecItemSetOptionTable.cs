/// <summary>
/// Holds one set-option row for a Class, listing four member item TIDs in ItemTID1 to ItemTID4;
/// Clone copies the row shallowly.
/// </summary>
public class RecItemSetOptionTable
{
    public int                      TID;
    public string                   Name;
    public byte                     Class;
    public int                      ItemTID1;
    public int                      ItemTID2;
    public int                      ItemTID3;
    public int                      ItemTID4;

	public RecItemSetOptionTable(){}

	public RecItemSetOptionTable Clone()
	{
		return (RecItemSetOptionTable)MemberwiseClone();
	}
}
