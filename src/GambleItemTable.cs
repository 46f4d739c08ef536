/// <summary>
/// Kinds of goods a mail or gamble reward holds, numbered as the mail's ItemType.
/// </summary>
public class GambleItemTable
{
	public enum eType
	{
		None,
		Item,
		Gamble,
		Pet,
	}
}
