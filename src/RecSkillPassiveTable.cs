/*
 * One passive skill row with a target and twelve double stat values, each with a float accessor
 * that narrows on read and widens on write.
 */
using LitJson;

public class RecSkillPassiveTable
{
	public int TID;
	public byte Target;
	public double HP;
	public double MP;
	public double AP;
	public double SP;
	public double DP;
	public double MR;
	public double CR;
	public double CD;
	public double HPRegen;
	public double MPRegen;
	public double SD;
	public double CoolTime;

	// deep copy
	public RecSkillPassiveTable Clone ()
	{
		RecSkillPassiveTable clone = (RecSkillPassiveTable) base.MemberwiseClone ();
		return clone;
	}

	// property
	public float HPf { get { return (float)HP; } set { HP = value; } }
	/// <summary>
	/// Each accessor reads the double of the matching name cast to float, so doubles above float
	/// range read as infinity.
	/// </summary>
	public float MPf { get { return (float)MP; } set { MP = value; } }
	public float APf { get { return (float)AP; } set { AP = value; } }
	public float SPf { get { return (float)SP; } set { SP = value; } }
	public float DPf { get { return (float)DP; } set { DP = value; } }
	public float MRf { get { return (float)MR; } set { MR = value; } }
	public float CRf { get { return (float)CR; } set { CR = value; } }
	public float CDf { get { return (float)CD; } set { CD = value; } }
	/// <summary>
	/// Accessor names use either an f suffix or a lower-case first letter, and each one maps to the
	/// double field whose name matches.
	/// </summary>
	public float hPRegen { get { return (float)HPRegen; } set { HPRegen = value; } }
	public float mPRegen { get { return (float)MPRegen; } set { MPRegen = value; } }
	public float SDf { get { return (float)SD; } set { SD = value; } }
	public float coolTime { get { return (float)CoolTime; } set { CoolTime = value; } }
}
