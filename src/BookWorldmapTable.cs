/// <summary>
/// World map rows keyed by PageNo.
/// </summary>
public class BookWorldmapTable : SingletonSD<BookWorldmapTable, int, RecBookWorldmapTable>
{
}
