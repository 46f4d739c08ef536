public class RecCheatBaseItemTable
{
	public int TID;
}
