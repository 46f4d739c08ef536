namespace Shared
{
    // 장착 카테고리 (벨트의 포션은 UseItemReq에 useCount로 간다: 한 번에 1개)
    public enum EquipCategory
    {
        Belt = 1,
    }
}
