/// <summary>
/// Holds RecNpcFxTable records by int key through SingletonSD's inherited lookups.
/// </summary>
public class NpcFxTable : SingletonSD<NpcFxTable, int, RecNpcFxTable>
{
    public NpcFxTable() : base(null) { }
}
