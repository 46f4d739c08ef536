/// <summary>
/// One event scene row; both time fields are in whole seconds, as ushort values.
/// </summary>
public class RecEventSceneTable
{
    public int                      TID;
    public string                   AniPrefab;
    public ushort                   DelayTime;                          // 대기 시간 (초)
    public ushort                   PlayEndTime;                        // 애니 재생 종료 시간 (초)
    public byte                     Type;                               // 옙션타입
    public string                   name;                               // 이름
	/// <summary>
	/// Translated through the "EventScene" table key; the name field is not read here.
	/// </summary>
	public string					Name			{ get { return Singleton<KLangManager>.Ins.GetData_Table("EventScene", TID.ToString(), "Name"); } }
    public string                   Image;                              // 이미지 경로
    public bool                     UseFade;                            // 해상도 고려한 광고 종료 위한 Fade 사용 유무

	public RecEventSceneTable(){}

	/// <summary>
	/// Shallow copy of the row.
	/// </summary>
	public RecEventSceneTable Clone()
	{
		return (RecEventSceneTable)MemberwiseClone();
	}
}
