/// <summary>
/// Effects played by animation events, keyed by TID.
/// </summary>
public class EventFxTable : SingletonSD<EventFxTable, int, RecEventFxTable>
{
}
