/*
 * One skill row covering targeting shape, damage values, costs, effects, bullets and summons.
 * Float accessors wrap the double fields, and the name and description properties fetch localized
 * text by TID.
 */
using System;
using LitJson;

public class RecSkillTable
{
	public int TID;
	public int NextSkillTID;
	public byte Type;
	public byte Kind;
	/// <summary>
	/// The SkillName, Desc and DescDetail properties do not read skillName, desc or descDetail;
	/// they look up the Skill language table by TID.
	/// </summary>
	public string skillName;
	public int PassiveTID;
	public byte HitCenterType;
	public byte AreaType;
	public byte Target;
	public bool IsSmartRange;
	public ushort HitAngle;
	public double Range;
	public double Radius;
	public byte IsAim;
	public double Width;
	public byte PartitionCount;
	public byte AttackKind;
	public byte AffectCount;
	public byte KindValue;
	public double Value;
	public byte SkillRate;
	public int AbnormalTID;
	public byte DotKindValue;
	public double DotValue;
	public byte SpecialAct;
	public bool ColliderMove;
	public bool IsMove;
	public int SkillBuffTID;
	public double MoveSpeed;
	public ushort CoolTime;
	public byte CostType;
	public ushort CostVal;
	public string AniPrefab;
	public int ShakeCamTID;
	public byte IsFXParent;
	public string FXCasting;
	public string FXCastAttachBone;
	public string FXShot;
	public string FXShotAttachBone;
	public bool IsFXShotCollider;
	public double FXColliderInterval;
	public byte FXColliderHitCount;
	public string FXFire1;
	public string FXFire2;
	public int BulletTID;
	public string BulletAttachBone;
	public byte BulletCount;
	public string FXHit;
	public int SummonTID;
	public string SkillIcon;
	public string desc;
	public string descDetail;

	// deep copy
	public RecSkillTable Clone ()
	{
		RecSkillTable clone = (RecSkillTable) base.MemberwiseClone ();
		return clone;
	}

	// property
	public float range { get { return (float)Range; } set { Range = value; } }
	/// <summary>
	/// This uses the same narrowing cast as range, so a double beyond float range reads as
	/// infinity.
	/// </summary>
	public float radius { get { return (float)Radius; } set { Radius = value; } }
	public float width { get { return (float)Width; } set { Width = value; } }
	/// <summary>
	/// Inside this setter, value is the implicit setter parameter and not the property, so Value
	/// receives the assigned float widened to double.
	/// </summary>
	public float value { get { return (float)Value; } set { Value = value; } }
	public float dotValue { get { return (float)DotValue; } set { DotValue = value; } }
	public float moveSpeed { get { return (float)MoveSpeed; } set { MoveSpeed = value; } }
	public float fXColliderInterval { get { return (float)FXColliderInterval; } set { FXColliderInterval = value; } }


	// property
	public string SkillName { get { return Singleton<KLangManager>.Ins.GetData_Table( "Skill", this.TID.ToString(), "SkillName" ); } }
	/// <summary>
	/// Each call turns TID into a string, for example 42 into "42", and asks KLangManager for that
	/// row's Desc column.
	/// </summary>
	public string Desc { get { return Singleton<KLangManager>.Ins.GetData_Table( "Skill", this.TID.ToString(), "Desc" ); } }
	public string DescDetail { get { return Singleton<KLangManager>.Ins.GetData_Table( "Skill", this.TID.ToString(), "DescDetail" ); } }

}
