/// <summary>
/// One experience row; AccrueExp is the running total of Exp from the start up to this level.
/// </summary>
public class RecPcExpTable
{
    public int                      Level;
    public uint                     Exp;                                // 현재 레벨업에 필요한 경험치
    public uint                     AccrueExp;                          // 시작~현재 레벨까지의 누적 경험치

	public RecPcExpTable(){}

	public RecPcExpTable Clone()
	{
		// Shallow copy of the row.
		return (RecPcExpTable)MemberwiseClone();
	}
}
