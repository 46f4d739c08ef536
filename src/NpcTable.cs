/// <summary>
/// Holds RecNpcTable records by int key through SingletonSD's inherited lookups.
/// </summary>
public class NpcTable : SingletonSD<NpcTable, int, RecNpcTable>
{
    public NpcTable() : base(null) { }
}
