public class RecAimTable
{
	public int TID;
}
