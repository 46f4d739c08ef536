/// <summary>
/// One mission row; GoalDesc is translated through the "Mission" key.
/// </summary>
public class RecMissionTable
{
    public int                      TID;
    public byte                     Kind;                               // 0 : 데일리, 1 : 업적, 2 : 모험가미션, 3 : 이벤트
    public byte                     IsRepeat;                           // 현재 record된 통계치를 이용한 미션을 대비해서 반복여부를 체크함(2014.8.14기준) 
    public ushort                   MissionGID;                         // MissionGroupTID
    public int                      MissionAimTID;                      // 미션성공을 할수있는 누적값. ex) 데일리미션 : 몬스터잡기 100, 업적 광견병확산5000(row5개)
    public string                   goalDesc;
	public string					GoalDesc		{ get { return Singleton<KLangManager>.Ins.GetData_Table("Mission", TID.ToString(), "GoalDesc"); } }
    public byte                     RewardType1;
    public int                      RewardItem1;
    /// <summary>
    /// Daily reset count; resets give no reward, according to the field's own comment.
    /// </summary>
    public byte                     RepeatCount;                        // 일일 리셋가능횟수 (리셋에 따른 보상은 없음)

	public RecMissionTable(){}

	/// <summary>
	/// Shallow copy of the row.
	/// </summary>
	public RecMissionTable Clone()
	{
		return (RecMissionTable)MemberwiseClone();
	}
}
