using LitJson;

/// <summary>
/// Damage balance coefficients by attacker and defender kind, keyed by a string TID.
/// </summary>
public class RecBalanceTable
{
	public string TID;
	public float attackCoefficientPC;
	public float attackCoefficientPet;
	public float attackCoefficientMob;
	public float attackCoefficientEntity;
	public float attackCoefficientSummon;
	public float defenceCoefficientPC;
	public float defenceCoefficientPet;
	public float defenceCoefficientMob;
	public float defenceCoefficientSummon;
	public float damageCoefficient;

	// deep copy
	public RecBalanceTable Clone ()
	{
		RecBalanceTable clone = (RecBalanceTable) base.MemberwiseClone ();
		return clone;
	}
}
