/// <summary>
/// Singleton table of RecToolConfigTable records keyed by int, with no members of its own.
/// </summary>
public class ToolConfigTable : SingletonSD< ToolConfigTable, int, RecToolConfigTable >
{
}
