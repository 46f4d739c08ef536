/// <summary>
/// Returns the font TID for a key from the column that matches KSystemInfo.currentLanguage.
/// </summary>
public class LanguageFontTable :SingletonSD< LanguageFontTable, string, RecLanguageFontTable >
{
	/// <summary>
	/// A key with no record yields an empty string, and any language other than the five listed
	/// cases falls back to the English column.
	/// </summary>
	public string GetFontTID( string keyTID ) {
		RecLanguageFontTable record = GetRecord( keyTID );
		string fontTID = string.Empty;
		if( record == null ) return fontTID;

		switch( KSystemInfo.currentLanguage ) {
		case ELANGUAGE.KOREAN:
			{
				fontTID = record.KoreanFontTID;				
			}
			break;
		case ELANGUAGE.ENGLISH:
			{
				fontTID = record.EnglishFontTID;				
			}
			break;
		case ELANGUAGE.CHINESE:
			{
				fontTID = record.ChineseFontTID;				
			}
			break;
		case ELANGUAGE.TAIWANESE:
			{
				fontTID = record.TaiwaneseFontTID;				
			}
			break;
		case ELANGUAGE.JAPANESE:
			{
				fontTID = record.JapaneseFontTID;				
			}
			break;
		default:
			{
				fontTID = record.EnglishFontTID;				
			}
			break;
		}

		return fontTID;
	}
}
