/// <summary>
/// Adds a lookup that returns the first book detail record whose BookID and Level both match, or
/// null.
/// </summary>
public class BookDetailTable : SingletonSD<BookDetailTable, int, RecBookDetailTable>
{
    public BookDetailTable() : base(null) { }

    public RecBookDetailTable GetRecordFromBookContentsTableID(int BookConetentsTableID, byte Level)
    {
        return GetList().Find((RecBookDetailTable RecBookDetail) => 
        {
            return RecBookDetail.BookID == BookConetentsTableID && RecBookDetail.Level == Level;
        });
    }
};
