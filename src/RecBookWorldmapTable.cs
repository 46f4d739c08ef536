public class RecBookWorldmapTable
{
	public int TID;
}
