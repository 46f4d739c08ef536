/// <summary>
/// Emoticon rows keyed by TID.
/// </summary>
public class EmoticonTable : SingletonSD<EmoticonTable, int, RecEmoticonTable>
{
}
