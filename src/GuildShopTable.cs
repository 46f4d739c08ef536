/// <summary>
/// Guild shop rows keyed by TID.
/// </summary>
public class GuildShopTable : SingletonSD<GuildShopTable, int, RecGuildShopTable>
{
}
