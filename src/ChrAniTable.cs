/// <summary>
/// Singleton table of RecChrAniTable records keyed by int, with no members of its own.
/// </summary>
public class ChrAniTable : SingletonSD< ChrAniTable, int, RecChrAniTable >
{
}
