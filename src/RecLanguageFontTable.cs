/// <summary>
/// One row per language font key, with a font TID column for each supported language.
/// </summary>
public class RecLanguageFontTable
{
    public string                   TID;
    public string                   KoreanFontTID;                      // 한글 폰트 타입
    public string                   EnglishFontTID;                     // 영문 폰트 타입
    public string                   ChineseFontTID;                     // 중문 폰트 타입
    public string                   TaiwaneseFontTID;                   // 번체 폰트 타입
    public string                   JapaneseFontTID;                    // 일문 폰트 타입

	public RecLanguageFontTable(){}

	/// <summary>
	/// Shallow copy of the row.
	/// </summary>
	public RecLanguageFontTable Clone()
	{
		return (RecLanguageFontTable)MemberwiseClone();
	}
}
