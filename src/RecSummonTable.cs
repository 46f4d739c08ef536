/*
 * One summon row with count, spawn effect and placement, duration, stats, prefab, skill and hit
 * interval, plus float accessors over the double fields.
 */
using System;
using LitJson;

public class RecSummonTable
{
	public int TID;
	public string Name;
	public byte Type;
	public byte Count;
	public string SpawnFX;
	public byte SpawnRadius;
	public double SpawnAngle;
	public double Duration;
	public ushort HP;
	public ushort AP;
	public ushort SP;
	public ushort DP;
	public ushort MR;
	public string Prefab;
	public ushort Angle;
	public double Radius;
	public int SkillTID;
	public double HitInterval;

	// deep copy
	public RecSummonTable Clone ()
	{
		RecSummonTable clone = (RecSummonTable) base.MemberwiseClone ();
		return clone;
	}

	// property
	public float spawnAngle { get { return (float)SpawnAngle; } set { SpawnAngle = value; } }
	/// <summary>
	/// Duration and the other doubles are cast to float on read and widened on write, so precision
	/// beyond float is lost on read.
	/// </summary>
	public float duration { get { return (float)Duration; } set { Duration = value; } }
	public float radius { get { return (float)Radius; } set { Radius = value; } }
	public float hitInterval { get { return (float)HitInterval; } set { HitInterval = value; } }
}
