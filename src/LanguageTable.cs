/// <summary>
/// Returns localized text for a key from the column that matches KSystemInfo.currentLanguage.
/// </summary>
public class LanguageTable : SingletonSD< LanguageTable, string, RecLanguageTable >
{
	/// <summary>
	/// A missing record yields an empty string, and any language outside the five cases falls back
	/// to English.
	/// </summary>
	public string GetData( string keyTID ) {
		RecLanguageTable record = GetRecord( keyTID );
		if( record == null ) return string.Empty;

		switch( KSystemInfo.currentLanguage ) {
		case ELANGUAGE.KOREAN:
			{
				return record.Korean;
			}
		case ELANGUAGE.ENGLISH:
			{
				return record.English;
			}
		case ELANGUAGE.CHINESE:
			{
				return record.Chinese;
			}
		case ELANGUAGE.TAIWANESE:
			{
				return record.Taiwanese;
			}
		case ELANGUAGE.JAPANESE:
			{
				return record.Japanese;
			}
		default:
			{
				return record.English;
			}
		}
	}
}
