/// <summary>
/// Holds one gacha row keyed by TID with an int Type and five Grade/GradeRate pairs, laid out the
/// same as RecEquipGachaTable; Clone returns a shallow copy.
/// </summary>
public class RecGachaTable
{
    public int                      TID;
    public int                      Type;
    public byte                     Grade1;
    public uint                     GradeRate1;
    public byte                     Grade2;
    public uint                     GradeRate2;
    public byte                     Grade3;
    public uint                     GradeRate3;
    public byte                     Grade4;
    public uint                     GradeRate4;
    public byte                     Grade5;
    public uint                     GradeRate5;

	public RecGachaTable(){}

	public RecGachaTable Clone()
	{
		return (RecGachaTable)MemberwiseClone();
	}
}
