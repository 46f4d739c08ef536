/// <summary>
/// Page reward group rows keyed by TID.
/// </summary>
public class PageRewardGroupTable : SingletonSD<PageRewardGroupTable, int, RecPageRewardGroupTable>
{
}
