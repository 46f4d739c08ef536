/// <summary>
/// Holds one page reward row for a Class and PageNo: a ushort NeedPoint and the RewardGID. Clone
/// makes a shallow copy.
/// </summary>
public class RecPageRewardInfoTable
{
    public int                      TID;
    public byte                     Class;
    public byte                     PageNo;
    public ushort                   NeedPoint;
    public int                      RewardGID;

	public RecPageRewardInfoTable(){}

	public RecPageRewardInfoTable Clone()
	{
		return (RecPageRewardInfoTable)MemberwiseClone();
	}
}
