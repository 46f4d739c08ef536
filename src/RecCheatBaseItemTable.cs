using LitJson;

/// <summary>
/// One cheat the server is asked for, by CheatType with its value.
/// </summary>
public class RecCheatBaseItemTable
{
	public int TID;
	public byte CheatType;
	public int CheatValue;

	// deep copy
	public RecCheatBaseItemTable Clone ()
	{
		RecCheatBaseItemTable clone = (RecCheatBaseItemTable) base.MemberwiseClone ();
		return clone;
	}
}
