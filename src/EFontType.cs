/// <summary>
/// Kind of a font (FontTable.FontType).
/// </summary>
public enum EFontType
{
	Dynamic = 0,
	BitMap = 1,
}
