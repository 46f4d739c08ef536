/*
 * Navigates book contents records and joins them to BookDetailTable rows through the detail BookID
 * field, which holds a contents TID. The page helpers group contents records by PageNo: GetPages
 * lists the distinct page numbers, and BookDetalTableRecordToPagePosition maps a detail TID to an
 * index within such a list.
 */
using System.Collections.Generic;
using System.Linq;

public class BookContentsTable : SingletonSD<BookContentsTable, int, RecBookContentsTable>
{
    public BookContentsTable() : base(null) { }

    public RecBookContentsTable GetNextContentsRecord(int BookContentsTableID)
    {
        // Returns the first record in GetList order whose TID is above the argument. It is the
        // immediate successor only if GetList yields records in ascending TID order, and the
        // result is null when no TID is larger.
        List<RecBookContentsTable> recNextBookContents = GetList();
        for (int i = 0; i < recNextBookContents.Count; ++i)
        {
            if (recNextBookContents[i].TID > BookContentsTableID)
            {
                return recNextBookContents[i];
            }
        }

        return null;
    }

    public List<RecBookDetailTable> GetBookDetailTableList(int BookContentsTableID)
    {
        List<RecBookDetailTable> recBookDetailList = new List<RecBookDetailTable>();
        // Detail rows link to a contents entry through BookID, and the result is empty when none
        // match.
        List<RecBookDetailTable> recBookDetailTableList = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetList();
        for (int i = 0; i < recBookDetailTableList.Count; ++i )
        {
            if (recBookDetailTableList[i].BookID == BookContentsTableID)
            {
                recBookDetailList.Add(recBookDetailTableList[i]);
            }
        }

        return recBookDetailList;
    }

    public List<RecBookContentsTable> GetPage( byte pageNum)
    {
        return GetList().FindAll((RecBookContentsTable recBookContentsTable) => 
        {
            return recBookContentsTable.PageNo == pageNum;
        });
    }

    public List<byte> GetPages()
    {
        List<byte> pages = new List<byte>();
        // Keeps first-seen order without duplicates: PageNo values 2, 1, 2, 3 give [2, 1, 3].
        GetList().ForEach((RecBookContentsTable record) => 
        {
            if(!pages.Contains(record.PageNo))
            {
                pages.Add(record.PageNo);
            }
        });

        return pages;
    }

    public int BookDetalTableRecordToPagePosition(int bookDetailTableTID, List<byte> pages)
    {
        // Follows the detail TID to its BookID, then that contents record's PageNo, then the index
        // of PageNo in pages; with pages [2, 1, 3] and PageNo 3 the result is 2.
        RecBookDetailTable recBookDetailTable = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(bookDetailTableTID);
        if (recBookDetailTable != null && pages != null)
        {
            RecBookContentsTable recBookContentsTable = BookContentsTable.Ins.GetRecord(recBookDetailTable.BookID);
            if (recBookContentsTable != null)
            {
                for (int i = 0; i < pages.Count; ++i)
                {
                    if (pages[i] == recBookContentsTable.PageNo)
                    {
                        return i;
                    }
                }
            }
        }

        // Also reached when the detail record, pages or contents record is null, or when PageNo is
        // absent from pages, giving the same value as the first position.
        return 0;
    }
}
