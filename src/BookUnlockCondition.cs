/*
 * Tracks, for every row of the book detail table, whether it is cleared and whether it is
 * available. Both maps start false for every TID. Update, given either a packed list or one
 * cleared ID, marks cleared rows as available too, and Update_Available then opens rows whose
 * unlock condition is met. The level helpers read these maps per book contents entry to find the
 * highest cleared level, the highest available level, or the lowest level still open but not
 * cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class BookUnlockCondition
{
    public Dictionary<int, bool> ClearList { get; private set; }
    public Dictionary<int, bool> AvailableList { get; private set; }

    public BookUnlockCondition()
    {
        ClearList = new Dictionary<int, bool>();
        AvailableList = new Dictionary<int, bool>();

        List<RecBookDetailTable> tableList = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetList();
        for (int i = 0; i < tableList.Count; ++i)
        {
            ClearList.Add(tableList[i].TID, false);
            AvailableList.Add(tableList[i].TID, false);
        }
    }
    public void Update(List<int> NewClearList)
    {
        // Each int supplies 32 bits, low bit first, and row i of the table list reads bit i, so
        // the list {5} marks rows 0 and 2 as cleared. The list needs one int per 32 rows, or Get
        // throws for the rows past its end.
        System.Collections.BitArray bit = new System.Collections.BitArray(NewClearList.ToArray());

        List<RecBookDetailTable> tableList = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetList();
        for (int i = 0; i < tableList.Count; ++i)
        {
            ClearList[tableList[i].TID] = bit.Get(i);
            // Availability starts equal to the clear state and is then widened by Update_Available
            // below.
            AvailableList[tableList[i].TID] = bit.Get(i);
        }

        Update_Available();
    }
    public void Update(int BookDetailTableID)
    {
        // The indexer adds the key when it is missing, so an ID outside the table becomes a new
        // entry.
        ClearList[BookDetailTableID] = true;
        AvailableList[BookDetailTableID] = true;

        Update_Available();
    }
    public void Update_Available()
    {
        // Keys are copied because values are written during the loop. One pass is enough, because
        // a row's availability depends only on ClearList, never on another row's availability.
        List<int> Keys = new List<int>(AvailableList.Keys);
        for (int i = 0; i < Keys.Count; ++i)
        {
            int BookDetailTableID = Keys[i];
            if (AvailableList[BookDetailTableID] == true)
                continue;

            RecBookDetailTable Table = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(BookDetailTableID);
            // Rows with no condition are left as they are, so they open only when they are cleared
            // themselves.
            if (string.IsNullOrEmpty(Table.UnlockCondition))
                continue;

            if (Table.UnlockCondition.CompareTo("0") == 0)
            {
                AvailableList[BookDetailTableID] = true;
            }
            else
            {
                // Any other value is the TID of the prerequisite row, so a row with condition 101
                // opens once 101 is cleared. Non-numeric text makes Convert throw, and a TID
                // missing from ClearList makes IsClear throw.
                int TargetBookDetailTableID = Convert.ToInt32(Table.UnlockCondition);
                if (IsClear(TargetBookDetailTableID) == true)
                {
                    AvailableList[BookDetailTableID] = true;
                }
            }
        }        
    }
    public bool IsClear(int BookDetailTableID)
    {
        return ClearList[BookDetailTableID];
    }
    public bool IsAvailable(int BookDetailTableID)
    {
        return AvailableList[BookDetailTableID];
    }
    public int FarthestBookDetailTableID()
    {
        // Returns the largest cleared TID, or 0 when nothing is cleared.
        int FarthestTableID = 0;
        foreach (KeyValuePair<int, bool> KeyValue in ClearList)
        {
            if (KeyValue.Value == true && KeyValue.Key > FarthestTableID)
                FarthestTableID = KeyValue.Key;
        }
        return FarthestTableID;
    }
    public int FarthestBookContentsTableID()
    {
        int FarthestTableID = FarthestBookDetailTableID();

        if (FarthestTableID > 0)
        {
            RecBookDetailTable BookDetailTableRec = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(FarthestTableID);
            if (BookDetailTableRec != null)
            {
                return BookDetailTableRec.BookID;
            }
        }

        // With nothing cleared, or no detail record, falls back to the first book contents row;
        // the result is 0 only when that table is empty.
        List<RecBookContentsTable> TableList = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetList();
        if (TableList != null && TableList.Count > 0)
        {
            return TableList[0].TID;
        }

        Debug.LogError("테이블로드 실패");
        return 0;
    }
    #region CLEAR LEVEL
    public RecBookDetailTable GetClearLevelTable(int BookContentsTableID)
    {
        List<RecBookDetailTable> BookDetailTableList = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetBookDetailTableList(BookContentsTableID);
        // Walks from the end so the last cleared entry in list order wins; clear state is read
        // from the instance held in KGlobalData, not from this one.
        for (int i = BookDetailTableList.Count - 1; i > -1; --i)
        {
            if (KGlobalData.Ins.BookUnlockCondition.IsClear(BookDetailTableList[i].TID) == true)
            {
                return BookDetailTableList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Returns 0 when no level of this book is cleared.
    /// </summary>
    public byte GetClearLevel(int BookContentsTableID)
    {
        RecBookDetailTable ClearLevelTable = GetClearLevelTable(BookContentsTableID);
        if (ClearLevelTable != null)
            return ClearLevelTable.Level;

        return 0;
    }
    #endregion
    #region AVAILABLE LEVEL
    public RecBookDetailTable GetAvailableLevelTable(int BookContentsTableID)
    {
        List<RecBookDetailTable> BookDetailTableList = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetBookDetailTableList(BookContentsTableID);
        for (int i = BookDetailTableList.Count - 1; i > -1; --i)
        {
            if (KGlobalData.Ins.BookUnlockCondition.IsAvailable(BookDetailTableList[i].TID) == true)
            {
                return BookDetailTableList[i];
            }
        }
        return null;
    }
    public byte GetAvailableLevel(int BookContentsTableID)
    {
        RecBookDetailTable AvailableLevelTable = GetAvailableLevelTable(BookContentsTableID);
        if (AvailableLevelTable != null)
            return AvailableLevelTable.Level;

        return 0;
    }
    public RecBookDetailTable GetAvailableLowLevelTableByNotCleared(int BookContentsTableID)
    {
        List<RecBookDetailTable> BookDetailTableList = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetBookDetailTableList(BookContentsTableID);
        // Returns the first entry that is available but not yet cleared. When there is none, the
        // result comes from GetAvailableLevelTable, so null comes back only if nothing is
        // available.
        for (int i = 0; i < BookDetailTableList.Count; ++i)
        {
            if (IsClear(BookDetailTableList[i].TID) == false &&
                IsAvailable(BookDetailTableList[i].TID) == true)
            {
                return BookDetailTableList[i];
            }
        }
        // 모두 클리어한 경우에는 가장 높은 가능 레벨을 반환한다.
        return GetAvailableLevelTable(BookContentsTableID);
    }
    public byte GetAvailableLowLevelByNotCleared(int BookContentsTableID)
    {
        RecBookDetailTable AvailableLowLevelTable = GetAvailableLowLevelTableByNotCleared(BookContentsTableID);
        if (AvailableLowLevelTable != null)
            return AvailableLowLevelTable.Level;

        return 0;
    }
    #endregion
}
