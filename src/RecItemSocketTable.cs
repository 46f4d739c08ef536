/// <summary>
/// Holds one socket row per Type, Kind and Rare: a MaxSocketCount byte and ushort rates for zero,
/// one and two sockets. Clone copies the row shallowly.
/// </summary>
public class RecItemSocketTable
{
    public int                      TID;
    public byte                     Type;
    public byte                     Kind;
    public byte                     Rare;
    public byte                     MaxSocketCount;
    public ushort                   NonSocketRate;
    public ushort                   OneSocketRate;
    public ushort                   TwoSocketRate;

	public RecItemSocketTable(){}

	public RecItemSocketTable Clone()
	{
		return (RecItemSocketTable)MemberwiseClone();
	}
}
