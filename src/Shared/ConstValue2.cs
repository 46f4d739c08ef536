namespace Shared
{
    public class ConstValue2
    {
        public const byte PVP_PET_STAGE_ONE = 1;   // 펫 PvP 1단계 덱
        public const byte PVP_PET_STAGE_TWO = 2;   // 펫 PvP 2단계 덱
    }
}
