/// <summary>
/// Page reward rows keyed by TID.
/// </summary>
public class PageRewardInfoTable : SingletonSD<PageRewardInfoTable, int, RecPageRewardInfoTable>
{
}
