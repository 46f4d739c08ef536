/// <summary>
/// Holds one pet combination row: for a Grade, the PetTID, a ushort Rate and a uint Cost, laid out
/// like the synthesis tables. Clone returns a shallow copy.
/// </summary>
public class RecPetCombinationTable
{
    public int                      TID;                                // PK
    public byte                     Grade;                              // Grade
    public int                      PetTID;                             // Pet TID
    public ushort                   Rate;                               // Rate
    public uint                     Cost;                               // Cost

	public RecPetCombinationTable(){}

	public RecPetCombinationTable Clone()
	{
		return (RecPetCombinationTable)MemberwiseClone();
	}
}
