/// <summary>
/// Holds one PvP rank reward row keyed by a uint TID, unlike the int TIDs in the other records;
/// Clone makes a shallow copy.
/// </summary>
public class RecPVPRankTable
{
    public uint                     TID;
    public byte                     PVPType;
    public byte                     RewardType;
    public uint                     Value;
    public ushort                   ItemTID;

	public RecPVPRankTable(){}

	public RecPVPRankTable Clone()
	{
		return (RecPVPRankTable)MemberwiseClone();
	}
}
