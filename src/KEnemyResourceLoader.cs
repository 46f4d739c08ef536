using System;
using System.Collections.Generic;
using UnityEngine;


/*
 * load method use only by the enemy.
 * For this resource have many materials, it needs to ref count.
 */
public class KEnemyResourceLoader : KSingleton<KEnemyResourceLoader>
{
    /// <summary>
    /// Cache keyed by "folder/name". Failed loads are not cached, so a missing prefab is looked up
    /// again on every call.
    /// </summary>
    Dictionary<string, UnityEngine.Object> _assets = new Dictionary<string, UnityEngine.Object>();

    // constructors
    public KEnemyResourceLoader()
    {
    }

    protected override void OnCreate()
    { 
        base.OnCreate();
    }

    public UnityEngine.Object LoadAsset(string PrefabFolderName, string PrefabName)
    {
        string PrefabFullName = string.Format("{0}/{1}", PrefabFolderName, PrefabName);
        return LoadAsset(PrefabFullName);
    }

    /// <summary>
    /// Searches Prefab/Monsters first, then Prefab/Entities. A name missing from both logs an error
    /// and returns null.
    /// </summary>
    public UnityEngine.Object LoadAsset(string PrefabFullName)
    {
        // if first loading.
        if (!_assets.ContainsKey(PrefabFullName))
        {
            // first check monster path
            UnityEngine.Object loadObj = null;

            // check monster folder
            loadObj = ABI.AssetBundleMgr.LoadBundle(string.Format("Prefab/Monsters/{0}", PrefabFullName), false, ".txt");
            if (loadObj != null)
            {
                _assets.Add(PrefabFullName, loadObj);
            }
            else
            {
                // check entity folder
                loadObj = ABI.AssetBundleMgr.LoadBundle(string.Format("Prefab/Entities/{0}", PrefabFullName), false, ".txt");
                if (loadObj != null)
                {
                    _assets.Add(PrefabFullName, loadObj);
                }
            }
        }
        // check not found
        try
        {
            return _assets[PrefabFullName];
        }
        catch(Exception)
        {
            Debug.LogError(string.Format("Not Found Prefab File : {0}", PrefabFullName));
            return null;
        }
    }
}
