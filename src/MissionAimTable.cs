/// <summary>
/// Mission aim rows keyed by TID.
/// </summary>
public class MissionAimTable : SingletonSD<MissionAimTable, int, RecMissionAimTable>
{
}
