/// <summary>
/// Holds one item row with stat columns, stacking, costs, linked skill and option-group TIDs, and
/// prefab and icon names. Name comes from the localized "Item" table by TID on every read rather
/// than from the stored name field. Clone returns a shallow MemberwiseClone copy whose strings are
/// shared with this row.
/// </summary>
public class RecItemTable
{
    public int                      TID;
    public string                   name;
	/// <summary>
	/// Each read calls GetData_Table again with TID.ToString() as the row key; nothing is cached in
	/// this record.
	/// </summary>
	public string					Name			{ get { return Singleton<KLangManager>.Ins.GetData_Table("Item", TID.ToString(), "Name"); } }
    public byte                     Type;
    public byte                     Kind;
    public byte                     Class;
    public byte                     Rare;
    public byte                     Level;
    /// <summary>
    /// HP and MP are uint while the other stats below are ushort, so only these two can go past
    /// 65535.
    /// </summary>
    public uint                     HP;
    public uint                     MP;
    public ushort                   AP;
    public ushort                   SP;
    public ushort                   DP;
    public ushort                   MR;
    public ushort                   CR;
    public ushort                   CD;
    public ushort                   HPRegen;
    public ushort                   MPRegen;
    public ushort                   SD;
    public ushort                   CoolTime;
    public ushort                   AS;
    public ushort                   RS;
    public byte                     Stack;
    public ushort                   ItemExp;
    public ushort                   NeedGold;                           // 소켓 구슬 장착시 비용
    public ushort                   ItemExpGroupID;
    public ushort                   JewalCpdGold;                       // 합성시 합성비용
    public int                      UseSkill;
    public int                      RdOptGroupTID;
    public uint                     SalePrice;
    public byte                     IsStack;                            // 인게임에서만 수량 관리 하는 아이템 표시
    public uint                     Count;
    public string                   ItemPrefab;                         // 의상등의 외형에 변화가 필요한 장비는 경로의 마지막(확장자 제외)이 아이템명
    public string                   ItemIcon;
    public string                   Desc;

	public RecItemTable(){}

	public RecItemTable Clone()
	{
		return (RecItemTable)MemberwiseClone();
	}
}
