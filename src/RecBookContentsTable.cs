public class RecBookContentsTable
{
	public int TID;
}
