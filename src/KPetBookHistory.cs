/*
 * Keeps a list of pet IDs without duplicates. Set clears the list and then adds, so it replaces
 * the contents. Add and Remove take one ID or a list, skip IDs already present or absent, and
 * ignore a null list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 펫도감 History : Clear( ), Set( ) )
/// </summary>
public class KPetBookHistory
{
    public List<Int32> PetList { get; private set; }

    public int Count
    {
        get
        {
            return PetList.Count;
        }
    }

    public KPetBookHistory()
    {
        PetList = new List<Int32>();
    }
    /// <summary>
    /// 펫도감 History Clear
    /// </summary>
    public void Clear()
    {
        PetList.Clear();
    }
    /// <summary>
    /// 펫도감 현재 History에 추가한다.
    /// </summary>
    /// <param name="petID">펫도감에서 보여줄 Pet List.</param>
    public void Set(int petID)
    {
        // Set(7) on a list holding 3 and 5 leaves only 7.
        Clear();
        Add(petID);
    }
    /// <summary>
    /// 펫도감 현재 History에 추가한다.
    /// </summary>
    /// <param name="petList">펫도감에서 보여줄 Pet List.</param>
    public void Set(List<Int32> petList)
    {
        Clear();
        Add(petList);
    }
    /// <summary>
    /// 펫 리스트에 필드하나를 추가한다.
    /// </summary>
    public void Add(int petID)
    {
        if (Contains(petID) == false)
        {
            PetList.Add(petID);
        }
    }
    public void Add(List<Int32> petList)
    {
        if (petList == null)
        { return; }

        // Duplicates inside petList are also dropped, because each ID is checked against the list
        // as it grows: {4,4,6} adds 4 and 6.
        for (Int32 loop = 0; loop < petList.Count; ++loop)
        {
            if (Contains(petList[loop]) == false)
            {
                PetList.Add(petList[loop]);
            }
        }
    }
    public void Remove(int petID)
    {
        if (Contains(petID))
        {
            // Since Add never stores duplicates, removing the first match removes the ID entirely.
            PetList.Remove(petID);
        }
    }
    public void Remove(List<Int32> petList)
    {
        if (petList == null)
        { return; }

        for (Int32 loop = 0; loop < petList.Count; ++loop)
        {
            if (Contains(petList[loop]))
            {
                PetList.Remove(petList[loop]);
            }
        }
    }
    public bool Contains(int petTID)
    {
        return PetList.Contains(petTID);
    }
}
