public class RecBalanceTable
{
	public int TID;
}
