using System.Collections.Generic;

/// <summary>
/// Experience records; each holds a level and the accumulated experience tied to it.
/// </summary>
public class PcExpTable : SingletonSD<PcExpTable, int, RecPcExpTable>
{
    public PcExpTable() : base(null) { }

    /// <summary>
    /// 누적 경험치를 통한 레벨 변환
    /// </summary>
    /// <param name="AccureExp">누적된 경험치</param>
    /// <returns></returns>
    public int AccureExpToLevel(int AccureExp)
    {
        // Returns the first record whose threshold exceeds the value, so the table's enumeration
        // order must ascend by threshold.
        foreach (KeyValuePair<int, RecPcExpTable> Content in this.m_Table)
        {
            if (AccureExp < Content.Value.AccrueExp)
                return Content.Value.Level;
        }

        // Experience beyond every threshold maps to the highest level.
        return MaxLevel();
    }

    /// <summary>
    /// 최고 레벨값을 구함
    /// </summary>
    /// <returns>최고 레벨</returns>
    public int MaxLevel()
    {
        // An empty table gives 0.
        int result = 0;
        foreach (KeyValuePair<int, RecPcExpTable> Content in this.m_Table)
        {
            if (result < Content.Value.Level)
                result = Content.Value.Level;
        }

        return result;
    }
}
