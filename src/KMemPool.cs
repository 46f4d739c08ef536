/*
 * Pools DataClass objects in a growing table, each flagged as in use or free, and exposes one
 * lazily created TClass instance per pool type. NewItem hands back the first free object or
 * appends a new one. ReleaseItem marks an object free again by reference, and an object not in the
 * table is ignored.
 */
using UnityEngine;
using System.Collections.Generic;


public class KMemPool<TClass, DataClass> where TClass : class, new()
                                         where DataClass : new()
{

    private static TClass m_sInstance;

    public List<KPoolItem> m_Table = new List<KPoolItem>();

    public class KPoolItem
    {
        public DataClass data = default(DataClass);
        public bool bUse = false;
    }
    public static TClass ins
    {
        get
        {
            if (m_sInstance == null)
            {
                m_sInstance = new TClass();
            }
            return m_sInstance;
        }
    }

    public virtual void Init()
    {

    }

    public DataClass NewItem()
    {
        for (int i = 0; i < m_Table.Count; i++)
        {
            if (m_Table[i].bUse == false)
            {
                m_Table[i].bUse = true;
                // The reused object comes back with whatever values it held; nothing resets it.
                return m_Table[i].data;
            }
        }

        KPoolItem data = new KPoolItem { bUse = true, data = new DataClass() };
        m_Table.Add(data);
        return data.data;
    }
    public void ReleaseItem(DataClass data)
    {
        for (int i = 0; i < m_Table.Count; i++)
        {
            bool isEqual = ReferenceEquals(m_Table[i].data, data);
            if (isEqual == true)
            {
                m_Table[i].bUse = false;
                return;
            }
        }
    }

}
