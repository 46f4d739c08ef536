/*
 * Finds a passive skill record by TID and copies twelve of its values into a caller-supplied float
 * array indexed by eAbilType.
 */
using System.Collections.Generic;

public class SkillPassiveTable : SingletonSD<SkillPassiveTable, int, RecSkillPassiveTable>
{
    public SkillPassiveTable() : base(null) { }

    public RecSkillPassiveTable GetRecord(int TID, ref float[] passiveAttr)
    {
        foreach (KeyValuePair<int, RecSkillPassiveTable> item in m_Table)
        {
            // The argument is cast to ushort before the comparison, so only its low 16 bits count:
            // 65537 is compared as 1.
            if (item.Value.TID == (ushort)TID)
            {
                // Only these twelve slots are written and the others keep their values. The array
                // must reach the largest index used, and nothing is written when no record
                // matches.
                passiveAttr[(int)eAbilType.스테AP] = item.Value.APf;
                passiveAttr[(int)eAbilType.쿨감소] = item.Value.CDf;
                passiveAttr[(int)eAbilType.스킬공속] = item.Value.CRf;
                passiveAttr[(int)eAbilType.발동쿨타임] = item.Value.coolTime;
                passiveAttr[(int)eAbilType.스테DP] = item.Value.DPf;
                passiveAttr[(int)eAbilType.스테HP] = item.Value.HPf;
                passiveAttr[(int)eAbilType.HP회복] = item.Value.hPRegen;
                passiveAttr[(int)eAbilType.스테MP] = item.Value.MPf;
                passiveAttr[(int)eAbilType.MP회복] = item.Value.mPRegen;
                passiveAttr[(int)eAbilType.스테MR] = item.Value.MRf;
                passiveAttr[(int)eAbilType.명중률DODGE] = item.Value.SDf;
                passiveAttr[(int)eAbilType.스테SP] = item.Value.SPf;

                return item.Value;
            }
        }

        return null;
    }
}
