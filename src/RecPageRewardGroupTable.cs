/// <summary>
/// Holds one reward-group entry with the same columns as RecInfinityRewardGroupTable: RewardGID,
/// Order, Rate, RewardType and BoxGID. Clone copies it shallowly.
/// </summary>
public class RecPageRewardGroupTable
{
    public int                      TID;
    public int                      RewardGID;
    public byte                     Order;
    public ushort                   Rate;
    public byte                     RewardType;
    public ushort                   BoxGID;

	public RecPageRewardGroupTable(){}

	public RecPageRewardGroupTable Clone()
	{
		return (RecPageRewardGroupTable)MemberwiseClone();
	}
}
