public class RecBookDetailTable
{
	public int TID;
}
