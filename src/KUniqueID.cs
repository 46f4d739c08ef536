/*
 * Packs two 32-bit ints into one 64-bit id, with the high int in the top half and the low int in
 * the bottom half. The high and low properties rewrite one half and keep the other. Equality
 * compares only the packed value. Conversion from long writes one shared static value and returns
 * a copy of it.
 */
using System;
using UnityEngine;

[Serializable]
public struct KUniqueID
{
	private static KUniqueID _tempAllocatedUniqueID;

	public long _id;

	public KUniqueID(long id)
	{
		_id = id;
	}

	public KUniqueID(int high, int low)
	{
		_id = KUniqueID.Combine(high, low);
	}

	public bool CompareTo(KUniqueID other)
	{
		return _id == other.id;
	}

	public KUniqueID Set(long id)
	{
		_id = id;
		return this;
	}

	public KUniqueID Set(int high, int low)
	{
		_id = KUniqueID.Combine(high, low);
		return this;
	}

	public long id
	{
		get { return _id; }
		set { _id = value; }
	}

	public int high
	{
		get { return KUniqueID.ExtractHigh(_id); }
		set { _id = KUniqueID.Combine(value, low); }
	}

	public int low
	{
		get { return KUniqueID.ExtractLow(_id); }
		set { _id = KUniqueID.Combine(high, value); }
	}

	public static bool Equals(KUniqueID left, KUniqueID right)
	{
		return left.id == right.id;
	}

	public static long Combine(int high, int low)
	{
		// Masking stops a negative low from sign-extending over the high half: Combine(1, -1)
		// gives 0x00000001FFFFFFFF, and ExtractLow gives back -1.
		return ((long)high << 32) | (low & 0xffffffff);
	}

	public static int ExtractHigh(long value)
	{
		return (int)(value >> 32);
	}

	public static int ExtractLow(long value)
	{
		return (int)(value & 0xffffffff);
	}

	public static implicit operator KUniqueID(long id)
	{
		return _tempAllocatedUniqueID.Set(id);
	}

	public static implicit operator long(KUniqueID uniqueID)
	{
		return uniqueID.id;
	}
}
