/// <summary>
/// One event master row. StartDay and EndDay are kept as strings in yyyyMMddHHmmss form, so they
/// have to be parsed before any comparison.
/// </summary>
public class RecEventMasterTable
{
    public int                      TID;
    public byte                     Type;                               // 1:AutoSale, 2:출석부, 3:추가보상, 4:Special Defense, 5:점핑타이밍 이벤트, 6:헬로코스트로, 7:스퍼타뱅크, 8:Bug Hunt, 9:팩토리, 10:드래곤등장, 11:재료획득 3배 이벤트, 12:알파벳이벤트, 13 : 해당탭 이미지로 이용 시, 14:Secret Ark, 15:Feathered Star, 16:Heart for Mom, 17:You are Royal, 18:New Year's Shot, 19:Misside, 20:Peachy Summer, 21:실버윙, 22:샌드백
    public int                      MaxDay;                             // 최대 횟수
    /// <summary>
    /// For example, "20240101000000" means midnight at the start of that day; this 14-digit form
    /// sorts correctly as plain text.
    /// </summary>
    public string                   StartDay;                           // 시작일(yyyyMMddHHmmss)
    public string                   EndDay;                             // 종료일(yyyyMMddHHmmss)
    public string                   RefTable;                           // 이벤트와 연결된 테이블명
    public uint                     AddBonusRate;
    public byte                     BannerYN;                           // 배너여부(0:배너없음, 1:배너있음)
    public string                   BannerURL;                          // 배너URL
    public byte                     LinkYN;
    /// <summary>
    /// Used only when LinkYN is above 0, according to the field's own comment.
    /// </summary>
    public string                   URL;                                // LinkYN이 0이상(링크)인 경우 이동할 URL
    public string                   EventDesc;                          // 이벤트 설명

	public RecEventMasterTable(){}

	/// <summary>
	/// Shallow copy of the row.
	/// </summary>
	public RecEventMasterTable Clone()
	{
		return (RecEventMasterTable)MemberwiseClone();
	}
}
