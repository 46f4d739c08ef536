public class RecChrAniTable
{
	public int TID;
}
