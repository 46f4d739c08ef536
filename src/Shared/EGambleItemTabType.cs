namespace Shared
{
    // 상점 가챠 탭 (상점 테이블 ItemType - 1): the shop tab of each kind of gamble goods.
    public enum EGambleItemTabType
    {
        EquipmentCharacter = 0,
        Pet = 5,
        TreasureGaugeChar = 6,
    }
}
