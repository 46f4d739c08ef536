/// <summary>
/// Plain stat containers: a base set of combat values, player, pet and enemy variants, and a buff
/// stat set that can be scaled as a whole.
/// </summary>
public class KBaseAbility
{
	public float hp;		// 체력
	public float maxHP;		// 최대 체력
	public float ap;		// 공격력
	public float sp;		// 방식력 <- 스킬데미지
	public float mr;		// 마법 방어력 
	public float mp;		// 마력
	public float maxMP;		// 최대 마력
	public float moveSpeed;
	public float dp;		// 방어력 <-> 방어력(AP)
	public float cr;		// crit 치명타
	public float cd;		// 치명타 대미지(2.0f)
}

public class KPlayerAbillity : KBaseAbility
{
	public float hpr;		// hp 회복력
	public float mpr;		// mp 회복력
	public float sd;		// 방어력 관통
	public float ct;		// critTime 치명타 지속시간
}

public class KPetAbillity : KBaseAbility
{
}

public class KEnemyAbillity : KBaseAbility
{
}

public class SkillBuffStat
{
	#region Variable
	public float hp = 0.0f;
	public float mp = 0.0f;
	public float ap = 0.0f;
	public float sp = 0.0f;
	public float dp = 0.0f;
	public float mr = 0.0f;
	#endregion

	/// <summary>
	/// Scales all six buff values together, and a zero factor is ignored; for example, ap 10 with a
	/// factor of 1.5 becomes 15.
	/// </summary>
	public void Multiply(float fCoefficient)
	{
		if (fCoefficient == 0.0f)
			return;

		hp *= fCoefficient;
		mp *= fCoefficient;
		ap *= fCoefficient;
		sp *= fCoefficient;
		dp *= fCoefficient;
		mr *= fCoefficient;
	}
}
