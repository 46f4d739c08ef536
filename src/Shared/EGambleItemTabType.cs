namespace Shared
{
    // 상점 가챠 탭 (상점 테이블 ItemType - 1)
    public enum EGambleItemTabType
    {
        EquipmentCharacter,
        TreasureGaugeChar,
        Pet,
    }
}
