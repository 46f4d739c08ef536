/*
 * One skill buff row with a duration and count, target stat changes, feedback stat changes and
 * effects, with a float accessor for each double field.
 */
using System;
using LitJson;

public class RecSkillBuffTable
{
	public int TID;
	public byte Type;
	public byte Group;
	/// <summary>
	/// AffectDuration and each Tg and Fb stat double have a matching float accessor below.
	/// </summary>
	public double AffectDuration;
	public byte AffectCount;
	public string AttachBone;
	public string TgFX;
	/// <summary>
	/// Tg fields run HP, MP, AP, SP, DP, MR, and the Fb fields after FbTarget repeat that same
	/// order.
	/// </summary>
	public double TgHP;
	public double TgMP;
	public double TgAP;
	public double TgSP;
	public double TgDP;
	public double TgMR;
	public string FbFX;
	public byte FbTarget;
	public double FbHP;
	public double FbMP;
	public double FbAP;
	public double FbSP;
	public double FbDP;
	public double FbMR;

	// deep copy
	public RecSkillBuffTable Clone ()
	{
		RecSkillBuffTable clone = (RecSkillBuffTable) base.MemberwiseClone ();
		return clone;
	}

	// property
	public float affectDuration { get { return (float)AffectDuration; } set { AffectDuration = value; } }
	/// <summary>
	/// Reading casts to float and writing widens the float back to double, so a round trip can
	/// shift a value, for example 0.1 to 0.10000000149011612.
	/// </summary>
	public float tgHP { get { return (float)TgHP; } set { TgHP = value; } }
	public float tgMP { get { return (float)TgMP; } set { TgMP = value; } }
	public float tgAP { get { return (float)TgAP; } set { TgAP = value; } }
	public float tgSP { get { return (float)TgSP; } set { TgSP = value; } }
	public float tgDP { get { return (float)TgDP; } set { TgDP = value; } }
	public float tgMR { get { return (float)TgMR; } set { TgMR = value; } }
	public float fbHP { get { return (float)FbHP; } set { FbHP = value; } }
	public float fbMP { get { return (float)FbMP; } set { FbMP = value; } }
	public float fbAP { get { return (float)FbAP; } set { FbAP = value; } }
	public float fbSP { get { return (float)FbSP; } set { FbSP = value; } }
	public float fbDP { get { return (float)FbDP; } set { FbDP = value; } }
	public float fbMR { get { return (float)FbMR; } set { FbMR = value; } }
}
