/// <summary>
/// Map entity rows keyed by TID.
/// </summary>
public class EntityTable : SingletonSD<EntityTable, int, RecEntityTable>
{
}
