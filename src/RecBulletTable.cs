public class RecBulletTable
{
	public int TID;
}
