using System.Collections.Generic;

/// <summary>
/// Singleton table kept in a SortedDictionary, so every walk over it runs in key order.
/// </summary>
public class SingletonSD<T, TKey, TRec> : Singleton<T> where T : SingletonSD<T, TKey, TRec>, new()
{
	protected SortedDictionary<TKey, TRec> m_Table;

	public SingletonSD()
	{
		m_Table = new SortedDictionary<TKey, TRec>();
	}

	/// <summary>
	/// A null comparer keeps the key type's default order.
	/// </summary>
	public SingletonSD(IComparer<TKey> comparer)
	{
		m_Table = new SortedDictionary<TKey, TRec>(comparer);
	}

	/// <summary>
	/// A key already held gets the new record in place of the old one.
	/// </summary>
	public void AddRecord(TKey key, TRec rec)
	{
		m_Table[key] = rec;
	}

	/// <summary>
	/// Returns null (the default) when the key is not held.
	/// </summary>
	public TRec GetRecord(TKey key)
	{
		TRec rec;
		if (m_Table.TryGetValue(key, out rec))
			return rec;

		return default(TRec);
	}

	public bool IsHave(TKey key)
	{
		return m_Table.ContainsKey(key);
	}

	public void Remove(TKey key)
	{
		m_Table.Remove(key);
	}

	public void Clear()
	{
		m_Table.Clear();
	}

	public int GetCount()
	{
		return m_Table.Count;
	}

	public SortedDictionary<TKey, TRec> GetTable()
	{
		return m_Table;
	}

	/// <summary>
	/// A new list of the records in key order; changing it leaves the table as it is.
	/// </summary>
	public List<TRec> GetList()
	{
		return new List<TRec>(m_Table.Values);
	}

	/// <summary>
	/// A new list of the keys, so the caller may remove records while walking it.
	/// </summary>
	public List<TKey> GetKeyList()
	{
		return new List<TKey>(m_Table.Keys);
	}
}
