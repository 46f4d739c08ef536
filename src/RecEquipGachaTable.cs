/// <summary>
/// Holds one row keyed by TID with an int Type and five Grade/GradeRate pairs; Clone returns a
/// shallow copy.
/// </summary>
public class RecEquipGachaTable
{
    public int                      TID;
    public int                      Type;
    /// <summary>
    /// Each GradeN byte pairs with the GradeRateN uint below it, and the uint rates can't be
    /// negative.
    /// </summary>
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

	public RecEquipGachaTable(){}

	public RecEquipGachaTable Clone()
	{
		return (RecEquipGachaTable)MemberwiseClone();
	}
}
