/*
 * One tutorial row with a group, type and place, a script, a target path, an arrow prefab with
 * angle and offset, and a reward, plus float accessors over the double fields.
 */
using System;
using LitJson;

public class RecTutorialTable
{
	public int TID;
	public byte Group;
	public byte Type;
	public byte OpenValue;
	public ushort Place;
	public int ScriptTID;
	public string TargetRoot;
	public string Target;
	public double Delay;
	public ushort SlotNumber;
	public string ArrowPrefab;
	public double Degree;
	public double OffsetX;
	public double OffsetY;
	public int TargetTID;
	public int RewardItem;
	public byte RewardPlace;
	public string RewardDesc;
	public string Desc;

	// deep copy
	public RecTutorialTable Clone ()
	{
		RecTutorialTable clone = (RecTutorialTable) base.MemberwiseClone ();
		return clone;
	}

	// property
	public float delay { get { return (float)Delay; } set { Delay = value; } }
	/// <summary>
	/// Degree and the offsets are cast to float on read, so a stored 0.1 reads as 0.1f, and a
	/// written float is widened back to double.
	/// </summary>
	public float degree { get { return (float)Degree; } set { Degree = value; } }
	public float offsetX { get { return (float)OffsetX; } set { OffsetX = value; } }
	public float offsetY { get { return (float)OffsetY; } set { OffsetY = value; } }
}
