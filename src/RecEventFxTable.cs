/// <summary>
/// One event effect row. How OriginTID is read depends on Type, as listed in the comments beside
/// the fields.
/// </summary>
public class RecEventFxTable
{
    public int                      TID;
    public byte                     Type;                               // Dagdam = 1, Exchanger = 2, Equip = 3 , Pet = 4
    public int                      OriginTID;                          // Equip : Class, Head : Item TID, Pet : Pet TID
    public string                   IdleFx;
    public string                   IdleFxBone;
    public string                   IdleFxFire1;
    public string                   IdleFxFire2;

	public RecEventFxTable(){}

	/// <summary>
	/// Shallow copy of the row.
	/// </summary>
	public RecEventFxTable Clone()
	{
		return (RecEventFxTable)MemberwiseClone();
	}
}
