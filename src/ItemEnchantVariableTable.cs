/// <summary>
/// Enchant variables keyed by TID, which is the item rarity.
/// </summary>
public class ItemEnchantVariableTable : SingletonSD<ItemEnchantVariableTable, int, RecExItemEnchantVariableTable>
{
}
