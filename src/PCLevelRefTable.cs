/// <summary>
/// Character level reference rows keyed by TID.
/// </summary>
public class PCLevelRefTable : SingletonSD<PCLevelRefTable, int, RecPCLevelRefTable>
{
}
