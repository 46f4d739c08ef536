using LitJson;

/// <summary>
/// Aim marker resource, keyed by a string TID.
/// </summary>
public class RecAimTable
{
	public string TID;
	public string AimName;

	// deep copy
	public RecAimTable Clone ()
	{
		RecAimTable clone = (RecAimTable) base.MemberwiseClone ();
		return clone;
	}
}
