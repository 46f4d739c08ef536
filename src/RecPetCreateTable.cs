/// <summary>
/// One pet creation row with up to six pairs of consumed item TID and count. Counts are bytes, so
/// each is limited to 255.
/// </summary>
public class RecPetCreateTable
{
    public int                      TID;                                // PK
    public int                      PetTID;                             // Pet TID
    public int                      ItemTID1;                           // Consumption Item TID 1
    public byte                     ItemCount1;                         // Item Count
    public int                      ItemTID2;                           // Consumption Item TID 2
    public byte                     ItemCount2;                         // Item Count
    public int                      ItemTID3;                           // Consumption Item TID 3
    public byte                     ItemCount3;                         // Item Count
    public int                      ItemTID4;                           // Consumption Item TID 4
    public byte                     ItemCount4;                         // Item Count
    public int                      ItemTID5;                           // Consumption Item TID 5
    public byte                     ItemCount5;                         // Item Count
    public int                      ItemTID6;                           // Consumption Item TID 6
    public byte                     ItemCount6;                         // Item Count

	public RecPetCreateTable(){}

	/// <summary>
	/// Shallow copy of the row.
	/// </summary>
	public RecPetCreateTable Clone()
	{
		return (RecPetCreateTable)MemberwiseClone();
	}
}
