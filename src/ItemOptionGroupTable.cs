/// <summary>
/// Item option groups keyed by TID.
/// </summary>
public class ItemOptionGroupTable : SingletonSD<ItemOptionGroupTable, int, RecItemOptionGroupTable>
{
}
