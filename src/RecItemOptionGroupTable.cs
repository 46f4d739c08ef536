/// <summary>
/// Holds one option group that names up to three option TIDs plus a SetTID and SetCount; Clone
/// makes a shallow copy.
/// </summary>
public class RecItemOptionGroupTable
{
    public int                      TID;
    public string                   Name;
    public int                      Option1;
    public int                      Option2;
    public int                      Option3;
    public int                      SetTID;
    public byte                     SetCount;

	public RecItemOptionGroupTable(){}

	public RecItemOptionGroupTable Clone()
	{
		return (RecItemOptionGroupTable)MemberwiseClone();
	}
}
