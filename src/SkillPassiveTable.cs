using System.Collections.Generic;

/// <summary>
/// Passive skill stat records.
/// </summary>
public class SkillPassiveTable : SingletonSD<SkillPassiveTable, int, RecSkillPassiveTable>
{
    public SkillPassiveTable() : base(null) { }

    /// <summary>
    /// Fills the caller's array, indexed by ability type, with the stats of the first record whose
    /// TID matches. The array must be long enough for those indexes. It is left untouched when
    /// nothing matches, and the method then returns null.
    /// </summary>
    public RecSkillPassiveTable GetRecord(int TID, ref float[] passiveAttr)
    {
        foreach (KeyValuePair<int, RecSkillPassiveTable> item in m_Table)
        {
            // The ushort cast wraps TIDs above 65535.
            if (item.Value.TID == (ushort)TID)
            {
                passiveAttr[(int)eAbilType.스테AP] = item.Value.AP;
                passiveAttr[(int)eAbilType.쿨감소] = item.Value.CD;
                passiveAttr[(int)eAbilType.스킬공속] = item.Value.CR;
                passiveAttr[(int)eAbilType.발동쿨타임] = item.Value.coolTime;
                passiveAttr[(int)eAbilType.스테DP] = item.Value.DP;
                passiveAttr[(int)eAbilType.스테HP] = item.Value.HP;
                passiveAttr[(int)eAbilType.HP회복] = item.Value.HPRegen;
                passiveAttr[(int)eAbilType.스테MP] = item.Value.MP;
                passiveAttr[(int)eAbilType.MP회복] = item.Value.MPRegen;
                passiveAttr[(int)eAbilType.스테MR] = item.Value.MR;
                passiveAttr[(int)eAbilType.명중률DODGE] = item.Value.SD;
                passiveAttr[(int)eAbilType.스테SP] = item.Value.SP;

                return item.Value;
            }
        }

        return null;
    }
}
