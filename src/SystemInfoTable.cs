/// <summary>
/// Singleton table of RecSystemInfoTable records keyed by int, with no members of its own.
/// </summary>
public class SystemInfoTable : SingletonSD< SystemInfoTable, int, RecSystemInfoTable >
{
}
