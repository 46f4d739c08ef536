/// <summary>
/// Level each content unlocks at, keyed by TID.
/// </summary>
public class ContentsUseLevelTable : SingletonSD<ContentsUseLevelTable, int, RecContentsUseLevelTable>
{
}
