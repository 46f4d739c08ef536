using LitJson;

/// <summary>
/// One bullet kind. Type 2 bullets stop after HitCount hits; ExploRadius above 0 explodes.
/// </summary>
public class RecBulletTable
{
	public int TID;
	public byte Type;
	public float speed;
	public float Scale;
	public float colliderScale;
	public float rate;
	public byte Pierce;
	public byte HitCount;
	public double ExploRadius;
	public string FXBullet;
	public string FXExplo;

	// deep copy
	public RecBulletTable Clone ()
	{
		RecBulletTable clone = (RecBulletTable) base.MemberwiseClone ();
		return clone;
	}

	// property
	public float scale { get { return Scale; } }
}
