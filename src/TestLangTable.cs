/// <summary>
/// Singleton table of RecTestLangTable records keyed by int, with no members of its own.
/// </summary>
public class TestLangTable : SingletonSD< TestLangTable, int, RecTestLangTable >
{
}
