/// <summary>
/// Holds one named callback timer's state, which KUnknown's timer methods tick and remove.
/// </summary>
public class KTimer
{
	public string													name;
	public KUnknown													target;
	public delegate void											OnTimeEvent();
	public KTimer.OnTimeEvent										onTimeEvent;
	public int														repeatCount;
	public float													time;
	public float													checkTime;
}
