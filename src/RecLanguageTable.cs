/// <summary>
/// Holds one localized text row keyed by a string TID, with the source table name and one string
/// column per language. Clone makes a shallow copy that shares those strings.
/// </summary>
public class RecLanguageTable
{
    public string                   TID;
    public string                   Table;                              // 테이블명
    public string                   Korean;                             // 한글
    public string                   English;                            // 영어
    public string                   Chinese;                            // 중문
    public string                   Taiwanese;                          // 번체
    public string                   Japanese;                           // 일문

	public RecLanguageTable(){}

	public RecLanguageTable Clone()
	{
		return (RecLanguageTable)MemberwiseClone();
	}
}
