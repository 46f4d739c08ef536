/*
 * One touch action row of ushort group, NPC, type, HP threshold, time and count, plus previous and
 * next equipment strings.
 */
using System;

public class RecTouchActionTable
{
	/// <summary>
	/// TID is a ushort here, so its values stop at 65535.
	/// </summary>
	public ushort TID;
	public ushort GroupTID;
	public ushort NpcTID;
	public ushort Type;
	public ushort BelowHp;
	public ushort Time;
	public ushort Count;
	public string PrevEquip;
	public string NextEquip;

	// deep copy
	public RecTouchActionTable Clone ()
	{
		RecTouchActionTable clone = (RecTouchActionTable) base.MemberwiseClone ();
		return clone;
	}
}
