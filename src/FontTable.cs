/// <summary>
/// Singleton table of RecFontTable records keyed by string, with no members of its own.
/// </summary>
public class FontTable :  SingletonSD< FontTable, string, RecFontTable >
{
}
