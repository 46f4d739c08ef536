public class RecAnimationEventTable
{
	public int TID;
}
