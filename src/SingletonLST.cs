using System.Collections.Generic;

/// <summary>
/// Singleton table kept as a list with no key, in the order the records were added.
/// </summary>
public class SingletonLST<T, TRec> : Singleton<T> where T : SingletonLST<T, TRec>, new()
{
	protected List<TRec> m_List = new List<TRec>();

	public void AddRecord(TRec rec)
	{
		m_List.Add(rec);
	}

	public void Clear()
	{
		m_List.Clear();
	}

	public List<TRec> GetList()
	{
		return m_List;
	}
}
