/// <summary>
/// Holds one guild-grade row: GPoint, accrued GPoint and shop slot count per TID; Clone copies it
/// shallowly.
/// </summary>
public class RecGuildGradeTable
{
    public int                      TID;
    public uint                     GPoint;
    public uint                     AccrueGPoint;
    public ushort                   ShopSlot;

	public RecGuildGradeTable(){}

	public RecGuildGradeTable Clone()
	{
		return (RecGuildGradeTable)MemberwiseClone();
	}
}
