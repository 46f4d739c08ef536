/*
 * Wraps a KBitFlag so enum members can be added, removed and tested directly, each converted to
 * its int value. The static helpers list an enum's values and split an int mask back into the
 * members whose bits it shares.
 */
using Shared;
using System;
using System.Collections.Generic;
using UnityEngine;

public class KEnumBitFlag<TEnum> where TEnum : struct
{
    private KBitFlag _bitFlag;

    public KBitFlag bitFlag
    { get { return _bitFlag; } private set { _bitFlag = value; } }

    public int values
    { get { return _bitFlag.values; } }

    /// <summary>
    /// A new instance starts with every declared value of TEnum passed to Add, not with an empty
    /// flag set; call Clear to start empty.
    /// </summary>
    public KEnumBitFlag() { ParseEnum(); }

    public void Clear() { this.bitFlag.Clear(); }
    
    public void ParseEnum() { this.bitFlag = KEnumBitFlag<TEnum>.ParseEnum(typeof(TEnum)); }

    public void Add(int flag) { this.bitFlag.Add(flag); }

    public void Add(TEnum enumFlag) { this.bitFlag.Add(Convert.ToInt32(enumFlag)); }

    public void Remove(int flag) { this.bitFlag.Remove(flag); }

    public void Remove(TEnum enumFlag) { this.bitFlag.Remove(Convert.ToInt32(enumFlag)); }

    public bool Contains(int flag) { return this.bitFlag.Contains(flag); }

    public bool Contains(TEnum enumFlag) { return this.bitFlag.Contains(Convert.ToInt32(enumFlag)); }
    
    /// <summary>
    /// Returns null when the type is not an enum. The foreach unboxes each value to int, so the
    /// enum's underlying type must be int.
    /// </summary>
    public static KBitFlag ParseEnum(Type enumType)
    {
        KBitFlag bitFlag = new KBitFlag();

        if (enumType.IsEnum)
        {
            foreach (int iValue in Enum.GetValues(enumType))
            {
                bitFlag.Add(iValue);
            }
        }
        else
        {
            return null;
        }

        return bitFlag;
    }

    public static List<int> EnumToFlags()
    {
        Type enumType = typeof(TEnum);
        if (!enumType.IsEnum)
        {
            return null;
        }

        List<int> flags = new List<int>();
        foreach (int enumValue in Enum.GetValues(enumType))
        {
            flags.Add(enumValue);
        }

        return flags;
    }

    /// <summary>
    /// A member is kept when it shares any bit with flag. For example, with members 1, 2 and 4,
    /// flag 5 yields the members 1 and 4. A member whose value is 0 never matches, because 0 &amp;
    /// flag is always 0.
    /// </summary>
    public static List<TEnum> ParseFlag(int flag)
    {
        List<int> enumFlags = KEnumBitFlag<TEnum>.EnumToFlags();
        Type enumType = typeof(TEnum);
        List<TEnum> list = new List<TEnum>();

        for (int i = 0; i < enumFlags.Count; i++)
        {
            if ((flag & enumFlags[i]) != 0)
            {
                list.Add((TEnum)Enum.ToObject(enumType, enumFlags[i]));
            }
        }

        return list;
    }

    /// <summary>
    /// Converts the enum value to its int mask, then splits it as above.
    /// </summary>
    public static List<TEnum> ParseFlag(TEnum enumFlag) { return KEnumBitFlag<TEnum>.ParseFlag(Convert.ToInt32(enumFlag)); }
}
