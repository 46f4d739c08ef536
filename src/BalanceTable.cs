/// <summary>
/// Keyed by string; the parameterless GetRecord forwards to the base lookup with the key "Default".
/// </summary>
public class BalanceTable : SingletonSD<BalanceTable, string, RecBalanceTable>
{
    public RecBalanceTable GetRecord()
    {
        return GetRecord("Default");
    }
}
