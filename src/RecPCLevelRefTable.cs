/// <summary>
/// One row mapping a character level to the range of item levels from Item_MinLv to Item_MaxLv.
/// </summary>
public class RecPCLevelRefTable
{
    public int                      TID;
    public byte                     Type;
    public byte                     PC_Lv;                              // 캐릭터 레벨
    public byte                     Item_MinLv;                         // 매핑된 아이템의 최소 레벨
    public byte                     Item_MaxLv;                         // 매핑된 아이템의 최대 레벨

	public RecPCLevelRefTable(){}

	/// <summary>
	/// Shallow copy of the row.
	/// </summary>
	public RecPCLevelRefTable Clone()
	{
		return (RecPCLevelRefTable)MemberwiseClone();
	}
}
