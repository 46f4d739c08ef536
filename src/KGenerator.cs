/*
 * Makes IDs of three kinds: random numbers with a fixed count of digits, increasing serial
 * numbers, and random strings of characters. The random generators draw again until the value is
 * not in their list of issued IDs, then record it, so each ID stays unique until it is removed.
 * Add lets outside IDs be reserved the same way. The string generator keeps its list and length in
 * static fields, so all callers share one pool.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

//--------------------------------------------------------------------------------
// 번호 ID를 생성해준다. ID가 만들어진야 현재 생성된 ID와 중복이 되지 않도록 셋팅한다. 
//--------------------------------------------------------------------------------
public sealed class KNumberIDGenerator
{
    // 번호 ID의 자릿수 Defalut : 4, 0 : int 최대 크기 만큼 난수를 발생시킴
    public int cipher = 4;
    /// <summary>
    /// Issued and reserved IDs, scanned linearly by Contains.
    /// </summary>
    public List<int> ids = new List<int>();

    public KNumberIDGenerator()
    {
        Clear();
    }
    public void Clear()
    {
        ids.Clear();
    }
    public int Generate()
    {
        int id = Make();

        while (Contains(id))
        {
            id = Make();
        }

        Add(id);

        return id;
    }
    public void Add(int id)
    {
        if (Contains(id) == false)
        {
            ids.Add(id);
        }
    }
    public bool Remove(int id)
    {
        return ids.Remove(id);
    }
    public bool Contains(int id)
    {
        for (int loop = 0; loop < ids.Count; ++loop)
        {
            if (id == ids[loop])
            {
                return true;
            }
        }
        return false;
    }
    private int Make()
    {
        if (cipher == 0)
        {
            // Unity's integer Range excludes the upper bound, so this yields 1 to Int32.MaxValue -
            // 1.
            int value = UnityEngine.Random.Range(1, System.Int32.MaxValue);
            return value;
        }
        else
        {
            // For cipher 4, min becomes 1000 and max 9999, so values run from 1000 to 9998 because
            // the upper bound is excluded.
            int min = 1;
            int max = 10;
            for (int loop = 1; loop < cipher; ++loop)
            {
                min *= 10;
                max *= 10;
            }
            max -= 1;

            int value = UnityEngine.Random.Range(min, max);
            return value;
        }
    }
}
//--------------------------------------------------------------------------------
public sealed class KSerialIDGenerator
{
    List<Int32> _ids;
    int _defaultSerial;
    int _serial;

    public KSerialIDGenerator(Int32 defaultSerial)
    {
        _ids = new List<Int32>();
        _defaultSerial = defaultSerial;
        _serial = defaultSerial;
    }
    public Int32 Generate()
    {
        // Increments before use, so the first ID after constructing with 100 is 101.
        _serial++;
        _ids.Add(_serial);

        return _serial;
    }
    // 서버에서 받은 Serial에 싱크를 맞출 경우에 사용한다.
    public void Sync(Int32 externalSerial)
    {
        // After Sync(5) the list holds 0 to 4, and the next Generate returns 6.
        _ids.Clear();

        for (Int32 i = 0; i < externalSerial; ++i)
        {
            _ids.Add(i);
        }

        _serial = externalSerial;
    }
}
//--------------------------------------------------------------------------------
public sealed class KStringIDGenerator
{
    // 문자열 ID의 글자수를 정한다. 기본값은 : 8
    public static int cipher = 8;
    public static List<string> ids = new List<string>();

    public static string Generate()
    {
        string id = Make();

        while (Contains(id))
        {
            id = Make();
        }

        Add(id);
        return id;
    }
    public static void Add(string id)
    {
        if (Contains(id) == false)
        {
            ids.Add(id);
        }
    }
    public static bool Remove(string id)
    {
        return ids.Remove(id);
    }
    public static bool Contains(string id)
    {
        for (int loop = 0; loop < ids.Count; ++loop)
        {
            if (id == ids[loop])
            {
                return true;
            }
        }
        return false;
    }
    static string Make()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        System.Random random = new System.Random();
        for (int loop = 0; loop < cipher; ++loop)
        {
            // Each character is one of the 26 consecutive codes from 65 to 90: NextDouble gives a
            // value in [0,1), which is multiplied by 26, increased by 65 and floored.
            char lower = System.Convert.ToChar(System.Convert.ToInt32(Mathf.Floor(26 * (float)random.NextDouble() + 65)));
            sb.Append(lower);
        }
        return sb.ToString();
    }
}
