/// <summary>
/// Item option rows keyed by TID.
/// </summary>
public class ItemOptionTable : SingletonSD<ItemOptionTable, int, RecItemOptionTable>
{
}
