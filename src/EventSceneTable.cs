/// <summary>
/// Holds RecEventSceneTable records by int key, using only SingletonSD's inherited lookups.
/// </summary>
public class EventSceneTable : SingletonSD<EventSceneTable, int, RecEventSceneTable>
{
    public EventSceneTable() : base(null) { }
}
