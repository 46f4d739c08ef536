using LitJson;

/// <summary>
/// Animation clip names of one character class, and the attack TIDs of its three-hit combo.
/// </summary>
public class RecChrAniTable
{
	public int TID;
	public byte Class;
	public string Stand;
	public string Attackmode;
	public string AttackRun;
	public string Dash;
	public int Attack1;
	public int Attack2;
	public int Attack3;
	public string Attack1_back;
	public string Attack2_back;
	public string Die;
	public string Stun;
	public string Knockback;
	public string Knockdown;
	public string Knockdown_back;

	// deep copy
	public RecChrAniTable Clone ()
	{
		RecChrAniTable clone = (RecChrAniTable) base.MemberwiseClone ();
		return clone;
	}
}
