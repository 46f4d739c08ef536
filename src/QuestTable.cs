/// <summary>
/// Quest rows keyed by TID.
/// </summary>
public class QuestTable : SingletonSD<QuestTable, int, RecQuestTable>
{
}
