/*
 * Looks up item records by TID, by type, kind and level, or by an equipment filter on class,
 * rarity and level. Each lookup that is not by TID scans every entry of m_Table.
 */
using Shared;
using System.Collections.Generic;

public class ItemTable : SingletonSD<ItemTable, int, RecItemTable>
{
    public ItemTable() : base(null) { }

    /// <summary>
    /// 모든 아이템 가져오기
    /// </summary>
    public List<RecItemTable> All()
    {
        return GetList();
    }

    /// <summary>
    /// Returns the first entry in m_Table enumeration order that matches all three bytes, or null
    /// when none does.
    /// </summary>
    public RecItemTable GetRecord(byte type, byte kind, byte level)
    {
        foreach (KeyValuePair<int, RecItemTable> item in m_Table)
        {
            if (item.Value.Type == type
                && item.Value.Kind == kind
                && item.Value.Level == level)
            {
                return item.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// Each entry's Value is used as an item TID and unknown TIDs are skipped, so a null or empty
    /// input gives an empty list.
    /// </summary>
    public List<RecItemTable> GetRecords(List<GambleItemOutput> itemTIDList)
    {
        List<RecItemTable> recList = new List<RecItemTable>();
        if (itemTIDList != null && itemTIDList.Count > 0)
        {
            for (int i = 0; i < itemTIDList.Count; i++)
            {
                RecItemTable record = GetRecord(itemTIDList[i].Value);
                if (record != null)
                    recList.Add(record);
            }
        }
        return recList;
    }

    public List<RecItemTable> GetRecords(byte type, eEquipType equipType, CHARCLASS job, byte rare, byte maxRare, byte minLv, byte maxLv)
    {
        List<RecItemTable> recList = new List<RecItemTable>();
        foreach (KeyValuePair<int, RecItemTable> item in m_Table)
        {
            if (item.Value.Type != type) continue;
            // An item passes if it is made for the given job or for CHARCLASS.COMMON, and then if
            // its Kind is in the same group as equipType: Weapon alone, Armor with Hat, or Ring
            // with Necklace. So Hat also accepts a Kind Armor item, and any other equipType
            // matches nothing.
            if (item.Value.Class != (int)job
                && item.Value.Class != (int)CHARCLASS.COMMON) continue;
            //  EquipType과 Kind 확인
            if ((equipType == eEquipType.Weapon && item.Value.Kind == (int)eEquipType.Weapon)
                || ((equipType == eEquipType.Armor || equipType == eEquipType.Hat) && (item.Value.Kind == (int)eEquipType.Armor || item.Value.Kind == (int)eEquipType.Hat))
                || ((equipType == eEquipType.Necklace || equipType == eEquipType.Ring) && (item.Value.Kind == (int)eEquipType.Ring || item.Value.Kind == (int)eEquipType.Necklace)))
            {
                // Rare and Level bounds are inclusive at both ends; a rare above maxRare or a
                // minLv above maxLv admits nothing.
                if (item.Value.Rare >= rare
                    && item.Value.Rare <= maxRare
                    && item.Value.Level >= minLv
                    && item.Value.Level <= maxLv)
                    recList.Add(item.Value);
            }
        }
        return recList;
    }
}
