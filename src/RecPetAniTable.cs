/// <summary>
/// Holds one pet row that maps a PetPrefab to animation names for stand, run, attack, knockback,
/// knockdown, stun and skill states, plus a run effect. Clone makes a shallow copy.
/// </summary>
public class RecPetAniTable
{
    public int                      TID;
    public string                   PetPrefab;
    public string                   Stand;
    public string                   Run;
    public string                   Attackmode;
    public string                   Attack;
    public string                   KnockBack;
    public string                   Knockdown;
    public string                   Knockdown_back;
    public string                   Stun;
    public string                   Skill;
    public string                   Run_FX_Shot;

	public RecPetAniTable(){}

	public RecPetAniTable Clone()
	{
		return (RecPetAniTable)MemberwiseClone();
	}
}
