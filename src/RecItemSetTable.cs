/// <summary>
/// Holds one item set row for a Class and Group: four member item TIDs plus clothes and title image
/// names. Clone returns a shallow MemberwiseClone copy.
/// </summary>
public class RecItemSetTable
{
    public int                      TID;
    public byte                     Class;
    public byte                     Group;
    public int                      ItemTID1;
    public int                      ItemTID2;
    public int                      ItemTID3;
    public int                      ItemTID4;
    public string                   Img_Clothes;
    public string                   Img_Title;

	public RecItemSetTable(){}

	public RecItemSetTable Clone()
	{
		return (RecItemSetTable)MemberwiseClone();
	}
}
