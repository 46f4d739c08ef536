/// <summary>
/// Character creation rows keyed by Class.
/// </summary>
public class PcCreateTable : SingletonSD<PcCreateTable, int, RecPcCreateTable>
{
}
