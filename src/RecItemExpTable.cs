/// <summary>
/// Holds one item-exp row: for a Group, Rare and Level, the uint Exp value and a plain Desc string.
/// Clone returns a shallow copy.
/// </summary>
public class RecItemExpTable
{
    public int                      TID;
    public ushort                   Group;
    public byte                     Rare;
    public byte                     Level;
    public uint                     Exp;
    public string                   Desc;

	public RecItemExpTable(){}

	public RecItemExpTable Clone()
	{
		return (RecItemExpTable)MemberwiseClone();
	}
}
