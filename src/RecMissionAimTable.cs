/// <summary>
/// One mission aim row; according to its comment, RefTID 0 means the whole content type.
/// </summary>
public class RecMissionAimTable
{
    public int                      TID;
    public byte                     Category;                           // MissionTable의 MissionAimTID와 매핑 ProgressValue에서 사용
    public byte                     RefTable;                           // Battle/Pvp/Quest/DailyDungeon/Infinity/Raid
    public int                      RefTID;                             // 참조되는 Table의 TID 콘텐츠 전체타입일경우 0을 포함한다.
    public int                      RefValue;                           // Boss나 Npc Event, 특정 강화레벨등 추가 조건 입력 시 리턴 값

	public RecMissionAimTable(){}

	/// <summary>
	/// Shallow copy of the row.
	/// </summary>
	public RecMissionAimTable Clone()
	{
		return (RecMissionAimTable)MemberwiseClone();
	}
}
