/// <summary>
/// Groups a string key with an EFontType value and an untyped Unity object reference.
/// </summary>
public class KFontData{
	public string key;
	public EFontType fontType;
	public UnityEngine.Object fontObj;
}
