/// <summary>
/// Languages in the order of the language table columns; None is 0.
/// </summary>
public enum ELANGUAGE
{
	None = 0,
	KOREAN,
	ENGLISH,
	CHINESE,
	TAIWANESE,
	JAPANESE,
}
