/*
 * Plain skill records: a learned skill with its slot and level-table row, passive and active
 * skills tied to a character and slot, and a buff bought for a PvP dungeon.
 */
using ENGINE;

namespace Shared
{
    public class LearnSkillInfo
    {
        public int       SkillTID;
        public byte      EquipPos;
        public RecSkillLevelTable RefSkillLvData;
    }

    public class PassiveSkillInfo
    {
        public int       CharUID;
        public int       SkillTID;
        public byte      EquipPos;
    }

    public class ActiveSkillInfo
    {
        public int       CharUID;
        public int       SkillTID;
        public byte      EquipPos;
    }

    // PVP 던전 구매 버프
    public class BuyDungeonBuff
    {
        public int       CharUID;     // 캐릭터 UID
        public int       SkillTID;    // 스킬 TID
    }
}
