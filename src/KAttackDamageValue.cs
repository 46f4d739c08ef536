/// <summary>
/// each value is for just report damage status.
/// </summary>
public struct KAttackDamageValue
{
	public float dmg;
	public float mdmg;
	public bool isCritical;

	public KAttackDamageValue(float damage, float magicDamage, bool isCritical)
	{
		dmg = damage;
		mdmg = magicDamage;
		this.isCritical = isCritical;
	}

	/// <summary>
	/// Returns a copy after the write, so chained calls do not reach a struct held elsewhere.
	/// </summary>
	public KAttackDamageValue Set(float damage, float magicDamage, bool isCritical)
	{
		dmg = damage;
		mdmg = magicDamage;
		this.isCritical = isCritical;
		return this;
	}
}
