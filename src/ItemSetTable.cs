/// <summary>
/// Item set rows keyed by TID.
/// </summary>
public class ItemSetTable : SingletonSD<ItemSetTable, int, RecItemSetTable>
{
}
