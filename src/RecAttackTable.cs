using LitJson;

/// <summary>
/// One basic attack of a character, pet or monster. The lowercase properties give the same
/// columns to the callers that read them under those names.
/// </summary>
public class RecAttackTable
{
	public int TID;
	public string AniPrefab;
	public byte Target;
	public ushort HitAngle;
	public float Range;
	public float AutoRange;
	public float AutoTargetRange;
	public float Delay;
	public byte KindValue;
	public double Value;
	public int AbnormalTID;
	public byte DotKindValue;
	public float dotValue;
	public int SkillBuffTID;
	public float AttackFront;
	public float AttackFrontSpeed;
	public float dashSpeed;
	public float retreatDistance;
	public float retreatSpeed;
	public int ShakeCamTID;
	public string FXCasting;
	public string FXShot;
	public string FXFire1;
	public string FXFire2;
	public int BulletTID;
	public byte BulletCount;
	public string FXHit;

	// deep copy
	public RecAttackTable Clone ()
	{
		RecAttackTable clone = (RecAttackTable) base.MemberwiseClone ();
		return clone;
	}

	// property
	public float range { get { return Range; } }
	public float attackFront { get { return AttackFront; } }
	public float attackFrontSpeed { get { return AttackFrontSpeed; } }
}
