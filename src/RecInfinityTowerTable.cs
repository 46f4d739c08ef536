/// <summary>
/// Holds one tower stage row: a BatchData path, a Stage byte, a ushort time limit, kill and
/// critical score values and the needed activity; Clone returns a shallow copy.
/// </summary>
public class RecInfinityTowerTable
{
    public int                      TID;
    public string                   BatchData;                          // Maps/BatchData/
    public byte                     Stage;
    public ushort                   LimitedTime;
    public ushort                   ScoreMonsterKill;
    public ushort                   ScoreCritical;
    public ushort                   NeedActivity;

	public RecInfinityTowerTable(){}

	public RecInfinityTowerTable Clone()
	{
		return (RecInfinityTowerTable)MemberwiseClone();
	}
}
