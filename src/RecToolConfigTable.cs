/// <summary>
/// One tool config row holding a language root folder and a default language font TID.
/// </summary>
public class RecToolConfigTable
{
	public int TID;
	public string LangRootFolder;
	public string DefaultLanguageFontTID;
	
}
