/// <summary>
/// Holds RecPcBaseTable records by int key through SingletonSD's inherited lookups.
/// </summary>
public class PcBaseTable : SingletonSD<PcBaseTable, int, RecPcBaseTable>
{
    public PcBaseTable() : base(null) { }
}
