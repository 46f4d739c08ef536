/*
 * Holds four gacha tables: one finds a gacha definition by its Type, and the weapon, armor and
 * accessory tables list item IDs for a type and character class. Every lookup is a linear scan of
 * the inherited m_Table, so results follow its enumeration order.
 */
using System.Collections.Generic;
public class GachaTable : SingletonSD<GachaTable, int, RecGachaTable>
{
    /// <summary>
    /// Matches on the record's Type field, not the table key, and returns the first hit or null.
    /// </summary>
    public RecGachaTable GetGachaType(int typeID)
    {
        foreach (KeyValuePair<int, RecGachaTable> item in m_Table)
        {
            if (item.Value.Type == typeID)
            {
                return item.Value;
            }
        }
        return null;
    }
}

public class WeaponGachaTable : SingletonSD<WeaponGachaTable, int, RecWeaponGachaTable>
{
    /// <summary>
    /// Gathers the ItemTID of each record matching both type and class; duplicates are kept, and no
    /// match gives an empty list, not null.
    /// </summary>
    public List<int> GetGachaItemList(int typeID, byte charClass)
    {
        List<int> weaponItemID = new List<int>();

        foreach (KeyValuePair<int, RecWeaponGachaTable> item in m_Table)
        {
            if (item.Value.Type == typeID && item.Value.Class == charClass)
            {
                weaponItemID.Add(item.Value.ItemTID);
            }
        }
        return weaponItemID;
    }
}

public class ArmorGachaTable : SingletonSD<ArmorGachaTable, int, RecArmorGachaTable>
{
    /// <summary>
    /// Same type and class filter as the weapon table, applied to armor records.
    /// </summary>
    public List<int> GetGachaItemList(int typeID, byte charClass)
    {
        List<int> armorItemID = new List<int>();

        foreach (KeyValuePair<int, RecArmorGachaTable> item in m_Table)
        {
            if (item.Value.Type == typeID && item.Value.Class == charClass)
            {
                armorItemID.Add(item.Value.ItemTID);
            }
        }
        return armorItemID;
    }
}

public class AccessoryGachaTable : SingletonSD<AccessoryGachaTable, int, RecAccessoryGachaTable>
{
    /// <summary>
    /// Same type and class filter as the weapon table, applied to accessory records.
    /// </summary>
    public List<int> GetGachaItemList(int typeID, byte charClass)
    {
        List<int> accessoryItemID = new List<int>();

        foreach (KeyValuePair<int, RecAccessoryGachaTable> item in m_Table)
        {
            if (item.Value.Type == typeID && item.Value.Class == charClass)
            {
                accessoryItemID.Add(item.Value.ItemTID);
            }
        }
        return accessoryItemID;
    }
}
