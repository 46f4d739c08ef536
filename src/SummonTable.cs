/// <summary>
/// Summon rows keyed by TID.
/// </summary>
public class SummonTable : SingletonSD<SummonTable, int, RecSummonTable>
{
}
