public class RecCameraTable
{
	public int TID;
}
