/// <summary>
/// Items the cheat command hands out, keyed by TID.
/// </summary>
public class CheatBaseItemTable : SingletonSD<CheatBaseItemTable, int, RecCheatBaseItemTable>
{
}
