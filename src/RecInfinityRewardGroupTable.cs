/// <summary>
/// Holds one entry of a reward group: the RewardGID, an Order byte, a ushort Rate, a reward type
/// and a ushort BoxGID; Clone makes a shallow copy.
/// </summary>
public class RecInfinityRewardGroupTable
{
    public int                      TID;
    public int                      RewardGID;
    public byte                     Order;
    public ushort                   Rate;
    public byte                     RewardType;
    public ushort                   BoxGID;

	public RecInfinityRewardGroupTable(){}

	public RecInfinityRewardGroupTable Clone()
	{
		return (RecInfinityRewardGroupTable)MemberwiseClone();
	}
}
