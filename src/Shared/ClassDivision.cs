namespace Shared
{
    // 스킬 장착 슬롯 구분
    public enum ClassDivision
    {
        PASSIVE = 1,
    }
}
