namespace Shared
{
    // ItemInfo.EquipPos
    public enum eItemPosition
    {
        Inven = 0,  // 장착 안함
    }
}
