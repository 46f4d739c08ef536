public class RecAttackTable
{
	public int TID;
}
