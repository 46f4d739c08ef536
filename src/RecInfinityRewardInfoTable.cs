/// <summary>
/// Holds one reward row for a Class and LevelNo: the needed stage and activity, an int RewardGID
/// group key, and uint gold and exp. Clone copies the row shallowly.
/// </summary>
public class RecInfinityRewardInfoTable
{
    public int                      TID;
    public byte                     Class;
    public byte                     LevelNo;
    public ushort                   NeedStage;
    public ushort                   NeedActivity;
    public int                      RewardGID;
    public uint                     RewardGold;
    public uint                     RewardExp;

	public RecInfinityRewardInfoTable(){}

	public RecInfinityRewardInfoTable Clone()
	{
		return (RecInfinityRewardInfoTable)MemberwiseClone();
	}
}
