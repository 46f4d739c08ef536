/// <summary>
/// Guild emblem rows keyed by TID.
/// </summary>
public class GuildEmblemTable : SingletonSD<GuildEmblemTable, int, RecGuildEmblemTable>
{
}
