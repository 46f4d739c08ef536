using System.Collections.Generic;
using LANLETEC;

/// <summary>
/// Shop goods keyed by TID. A row's ItemType is its shop tab plus one, so tab 0 is stored as 1.
/// </summary>
public class ShopTable : SingletonSD<ShopTable, int, RecShopTable>
{
	/// <summary>
	/// Every row of the tab, category and class, in TID order. The list is new on each call.
	/// </summary>
	public List<RecShopTable> GetRecord(SHOP_TAB tab, int category, int charClass)
	{
		List<RecShopTable> recList = new List<RecShopTable>();
		foreach (KeyValuePair<int, RecShopTable> item in m_Table)
		{
			if (item.Value.ItemType == (int)tab + 1
				&& item.Value.Category == category
				&& item.Value.Class == charClass)
				recList.Add(item.Value);
		}
		return recList;
	}

	/// <summary>
	/// Every row of the tab and class, in TID order.
	/// </summary>
	public List<RecShopTable> GetRecord(SHOP_TAB tab, int charClass)
	{
		List<RecShopTable> recList = new List<RecShopTable>();
		foreach (KeyValuePair<int, RecShopTable> item in m_Table)
		{
			if (item.Value.ItemType == (int)tab + 1 && item.Value.Class == charClass)
				recList.Add(item.Value);
		}
		return recList;
	}

	/// <summary>
	/// Every row of the tab, whatever its category and class.
	/// </summary>
	public List<RecShopTable> GetRecord(SHOP_TAB tab, COMMODITY_PET commodity)
	{
		List<RecShopTable> recList = new List<RecShopTable>();
		foreach (KeyValuePair<int, RecShopTable> item in m_Table)
		{
			if (item.Value.ItemType == (int)tab + 1)
				recList.Add(item.Value);
		}
		return recList;
	}

	/// <summary>
	/// The first row of the tab and category sold for the given currency, or null.
	/// </summary>
	public RecShopTable GetRecord(SHOP_TAB tab, int category, SHOP_BUYTYPE buyType)
	{
		foreach (KeyValuePair<int, RecShopTable> item in m_Table)
		{
			if (item.Value.ItemType == (int)tab + 1
				&& item.Value.Category == category
				&& item.Value.BuyType == (int)buyType)
				return item.Value;
		}
		return null;
	}

	/// <summary>
	/// The first row that sells the item, or null.
	/// </summary>
	public RecShopTable GetItemTIDRecord(int itemTID)
	{
		foreach (KeyValuePair<int, RecShopTable> item in m_Table)
		{
			if (item.Value.ItemTID == itemTID)
				return item.Value;
		}
		return null;
	}
}
