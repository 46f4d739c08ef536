public class RecAbnormalTable
{
	public int TID;
}
