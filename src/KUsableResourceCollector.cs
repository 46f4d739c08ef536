/*
 * Collects resource paths into a duplicate-free set keyed by the path itself, kept sorted by the
 * SortedDictionary. The paths are handed back as a list in key order.
 */
using System.Collections.Generic;
using UnityEngine;

public class UsableResourceData
{
    public UsableResourceData()
    {

    }
    
    public string ResFullPath { get; set; }
}

public class UsableResourceCollector : Singleton<UsableResourceCollector>
{
    public UsableResourceCollector()
    {
        UsableResourceDataList = new SortedDictionary<string, UsableResourceData>();

    }

    public SortedDictionary<string, UsableResourceData> UsableResourceDataList { get; private set; }

    public void Clear()
    {
        UsableResourceDataList.Clear();
    }

    public void Add(string ResFullPath)
    {
        // A duplicate path is ignored and the first entry is kept. A null path makes the
        // SortedDictionary throw.
        UsableResourceData newUsableResourceData = new UsableResourceData();
        newUsableResourceData.ResFullPath = ResFullPath;

        if (UsableResourceDataList.ContainsKey(ResFullPath) == false)
        {
            UsableResourceDataList.Add(ResFullPath, newUsableResourceData);
        }

    }

    public List<string> GetResourcePathList()
    {
        // Returns a new list, so callers can change it without touching the stored keys.
        return new List<string>(UsableResourceDataList.Keys);
    }
}
