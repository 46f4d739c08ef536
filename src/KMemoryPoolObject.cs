/*
 * Reuses instantiated prefabs, grouped by prefab name. An object is free when its IsLife is false,
 * which also deactivates its GameObject. CreateObject revives the first free one with Reset;
 * otherwise it loads the prefab, instantiates it, adds a TClass component and records it in that
 * name's list.
 */
using UnityEngine;
using System.Collections.Generic;
using ABI;


public class KMemoryPoolObject : MonoBehaviour
{
    public bool IsLife
    {
        get
        {
            return isLife;
        }
        set
        {
            isLife = value;
            // Active state follows IsLife, so setting it false both hides the object and returns
            // it to the pool.
            gameObject.SetActive(value);
        }
    }

    protected bool isLife;

    public virtual void Start()
    {
        IsLife = true;
    }
    public virtual void Reset()
    {
        IsLife = true;
    }
}
public class KMemoryPoolObjectManager : KSingleton<KMemoryPoolObjectManager>
{
    Dictionary<string, List<KMemoryPoolObject>> poolList = new Dictionary<string, List<KMemoryPoolObject>>();

    public KMemoryPoolObject CreateObject<TClass>(string prefabName) where TClass : KMemoryPoolObject
    {
        List<KMemoryPoolObject> objList = null;

        if (poolList.TryGetValue(prefabName, out objList))
        {
            for (int i = 0; i < objList.Count; ++i)
            {
                KMemoryPoolObject objPool = objList[i];
                if (objPool.IsLife == false)
                {
                    // A reused object keeps the component type it was created with, even if TClass
                    // differs on this call.
                    objPool.Reset();
                    return objPool;
                }
            }
        }
        else
        {
            objList = new List<KMemoryPoolObject>();
            poolList.Add(prefabName, objList);
        }

        GameObject prefabObj = AssetBundleMgr.LoadBundle(prefabName, false, ".txt") as GameObject;
        TClass newObjectPool = ((GameObject)GameObject.Instantiate(prefabObj)).AddComponent<TClass>();
        newObjectPool.Reset();
        objList.Add(newObjectPool);
        return newObjectPool;
    }
}
