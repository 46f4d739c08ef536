/// <summary>
/// Which display table a chat message's TID points into.
/// </summary>
public enum EDisplayTableType
{
	None,
	DisplayTable,
	DisplayErrorTable,
}
