using LitJson;

/// <summary>
/// One abnormal state (stun, knockback, damage over time and so on) by Kind.
/// </summary>
public class RecAbnormalTable
{
	public int TID;
	public int Kind;
	public float rate;
	public float AffectDuration;
	public byte AffectCount;
	public ushort ActionLimited;
	public float distance;
	public float moveSpeed;
	public float gravity;
	public float afterDelay;
	public float moveSpeedRatio;
	public int FuryPrefab;
	public string AttachBone;
	public string FX;
	public string FXFoot;

	// deep copy
	public RecAbnormalTable Clone ()
	{
		RecAbnormalTable clone = (RecAbnormalTable) base.MemberwiseClone ();
		return clone;
	}

	// property
	public float affectDuration { get { return AffectDuration; } }
}
