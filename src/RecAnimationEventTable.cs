using LitJson;

/// <summary>
/// One animation event: its Type, the TID it refers to, and the clip it belongs to.
/// </summary>
public class RecAnimationEventTable
{
	public int TID;
	public byte Type;
	public string TypeTID;
	public string Clip;

	// deep copy
	public RecAnimationEventTable Clone ()
	{
		RecAnimationEventTable clone = (RecAnimationEventTable) base.MemberwiseClone ();
		return clone;
	}
}
