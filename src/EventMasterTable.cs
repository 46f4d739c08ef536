/// <summary>
/// Event schedule rows keyed by TID.
/// </summary>
public class EventMasterTable : SingletonSD<EventMasterTable, int, RecEventMasterTable>
{
}
