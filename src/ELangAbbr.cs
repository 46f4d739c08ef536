/// <summary>
/// Abbreviation of each ELANGUAGE member, with the same values.
/// </summary>
public enum ELangAbbr
{
	None = 0,
	KR,
	EN,
	CN,
	TW,
	JP,
}
